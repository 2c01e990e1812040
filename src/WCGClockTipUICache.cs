/*
 * Pools clock tip windows under one parent transform, cloning the template, parenting it at the
 * origin with unit scale and wrapping it. A new item is shown once and then collapsed to zero
 * scale. Reset repeats only the zero scale, so a reused clock tip becomes visible only when its
 * scale is set above zero.
 */
using UnityEngine;
using GarvaFen;

public class WCGClockTipUICache : _AALUICacheController<WCGGGUIWndClockTipItem, WCGGGUIMonoClockTipUI>
{
    private Transform _m_tParentTrans = null;

    public WCGClockTipUICache(Transform _trans, int _minCount, int _maxCount)
        : base(_minCount, _maxCount)
    {
        if (null != _trans)
        {
            _m_tParentTrans = _trans;
        }
    }
    override protected WCGGGUIWndClockTipItem _createItem(WCGGGUIMonoClockTipUI _template)
    {
        if (_template == null)
        {
            return null;
        }

        WCGGGUIMonoClockTipUI clockTip = GameObject.Instantiate(_template);
        if (null == clockTip)
        {
            return null;
        }

        // With the default SetParent, Unity keeps the clone's world transform, so local position
        // and scale are reset right after to place it at the parent's origin.
        clockTip.transform.SetParent(_m_tParentTrans);
        clockTip.transform.localPosition = Vector3.zero;
        clockTip.transform.localScale = Vector3.one;

        WCGGGUIWndClockTipItem wnd = new WCGGGUIWndClockTipItem(clockTip);
        if (wnd == null)
        {
            ALCommon.releaseGameObj(clockTip);
            return null;
        }

        wnd.showWnd();
        wnd.setScale(0.0f);
        return wnd;
	    }

	    override protected string _warningTxt
	    {
		    get
		    {
			    return "WCGClockTipUICache";
		    }
	    }

	    override protected void _discardItem(WCGGGUIWndClockTipItem _item)
	    {
		    if(_item != null)
		    {
			    _item.discard();
		    }
	    }
	    override protected void _onInit(WCGGGUIMonoClockTipUI _template)
	    {
	    }
	    override protected void _resetItem(WCGGGUIWndClockTipItem _item)
	    {
		    if(_item != null)
		    {
				_item.setScale(0.0f);
			}
	    }

	    override protected void _discard()
	    {
	    }
}
