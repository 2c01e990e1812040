/*
 * Pools center tip text windows under the parentGo of the center tips panel given to the
 * constructor. Creation clones the text info template, zeroes its local position, sets unit scale,
 * wraps it and hides the tip. Reset hides the tip again, so items in the pool are in the hidden
 * state. Discard calls the window's discard.
 */
using UnityEngine;
using GarvaFen;

public class WCGCenterTipUICache : _AALUICacheController<WCGGGUIWndCenterTipItem, WCGGGUIMonoCenterTipsTxtInfo>
{
    private Transform _m_tParentTrans = null;

	public WCGCenterTipUICache(WCGGGUIMonoCenterTips _wnd, int _minCount, int _maxCount)
        : base(_minCount, _maxCount)
    {
        // A parent is stored only when both the panel and its parentGo are non-null. Otherwise the
        // field stays null and clones end up at the scene root.
        if (null != _wnd && null != _wnd.parentGo)
        {
            _m_tParentTrans = _wnd.parentGo.transform;
        }
    }
    override protected WCGGGUIWndCenterTipItem _createItem(WCGGGUIMonoCenterTipsTxtInfo _template)
    {
        if (_template == null)
        {
            return null;
        }

        WCGGGUIMonoCenterTipsTxtInfo tipFieldInfo = GameObject.Instantiate(_template);
        if (null == tipFieldInfo)
        {
            return null;
        }

        // The default SetParent preserves world values, which is why local position and scale are
        // overwritten right after.
        tipFieldInfo.transform.SetParent(_m_tParentTrans);
        tipFieldInfo.transform.localPosition = Vector3.zero;
        tipFieldInfo.transform.localScale = Vector3.one;

        WCGGGUIWndCenterTipItem wnd = new WCGGGUIWndCenterTipItem(tipFieldInfo);
        if (wnd == null)
        {
            ALCommon.releaseGameObj(tipFieldInfo);
            return null;
        }
        
        wnd.hideTip();
        return wnd;
	    }

	    override protected string _warningTxt
	    {
		    get
		    {
			    return "WCGNoticeTipUICache";
		    }
	    }

	    override protected void _discardItem(WCGGGUIWndCenterTipItem _item)
	    {
		    if(_item != null)
		    {
			    _item.discard();
		    }
	    }
	    override protected void _onInit(WCGGGUIMonoCenterTipsTxtInfo _template)
	    {
	    }
	    override protected void _resetItem(WCGGGUIWndCenterTipItem _item)
	    {
		    if(_item != null)
		    {
				_item.hideTip();
			}
	    }

	    override protected void _discard()
	    {
	    }
}
