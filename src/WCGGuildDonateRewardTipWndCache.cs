/*
 * Pools common number tip windows for guild donation rewards under one parent transform. Creation
 * clones the number tip template at the parent's origin with unit scale and shows the wrapping
 * window. Reset moves the window back under the parent at zero local position and calls resetWnd.
 * Discard calls the window's discard.
 */
using UnityEngine;
using GarvaFen;

public class WCGGuildDonateRewardTipWndCache : _AALUICacheController<WCGGGUIWndCommonNumTip, WCGGGUIMonoCommonNumTip>
{
    private Transform _m_tParentTrans = null;

	public WCGGuildDonateRewardTipWndCache(Transform _trans, int _minCount, int _maxCount)
        : base(_minCount, _maxCount)
    {
        if (null != _trans)
        {
            _m_tParentTrans = _trans;
        }
    }
    override protected WCGGGUIWndCommonNumTip _createItem(WCGGGUIMonoCommonNumTip _template)
    {
        if (_template == null)
        {
            return null;
        }

        WCGGGUIMonoCommonNumTip blood = GameObject.Instantiate(_template);
        if (null == blood)
        {
            return null;
        }

        // The default SetParent keeps world position and scale, so both are reset locally right
        // after.
        blood.transform.SetParent(_m_tParentTrans);
        blood.transform.localPosition = Vector3.zero;
        blood.transform.localScale = Vector3.one;

        WCGGGUIWndCommonNumTip wnd = new WCGGGUIWndCommonNumTip(blood);
        if (wnd == null)
        {
            ALCommon.releaseGameObj(blood);
            return null;
        }

        wnd.showWnd();
        return wnd;
	    }

	    override protected string _warningTxt
	    {
		    get
		    {
			    return "WCGGuildDonateRewardTipWndCache";
		    }
	    }

	    override protected void _discardItem(WCGGGUIWndCommonNumTip _item)
	    {
		    if(_item != null)
		    {
			    _item.discard();
		    }
	    }
	    override protected void _onInit(WCGGGUIMonoCommonNumTip _template)
	    {
	    }
	    override protected void _resetItem(WCGGGUIWndCommonNumTip _item)
	    {
            // Both the item and its wnd must be non-null, since the transform is reached through
            // wnd; otherwise the item is left as it is.
            if (_item != null && null != _item.wnd)
		    {
                // Re-parenting restores items a caller moved elsewhere, so every reused tip starts
                // under the same parent.
                _item.wnd.transform.SetParent(_m_tParentTrans);
                _item.wnd.transform.localPosition = Vector3.zero;
			    _item.resetWnd();
		    }
	    }

	    override protected void _discard()
	    {
	    }
}
