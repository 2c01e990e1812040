/*
 * Pools blood bar windows on an unsafe cache controller base, passing it a third argument, 4,
 * besides the minimum and maximum counts. Each clone goes under one parent and is wrapped in a
 * window. A new bar is shown but scaled to zero. Reset scales a bar back to zero and turns off its
 * team skill selection display.
 */
using UnityEngine;
using GarvaFen;

public class WCGBloodUICache : _AALUnsafeCacheController<WCGGGUIWndBloodBar, WCGGGUIMonoBloodBar>
{
    private Transform _m_tParentTrans = null;

	public WCGBloodUICache(Transform _parentTrans, int _minCount, int _maxCount)
        : base(_minCount, _maxCount, 4)
    {
        if (null != _parentTrans)
        {
            _m_tParentTrans = _parentTrans;
        }
    }
    override protected WCGGGUIWndBloodBar _createItem(WCGGGUIMonoBloodBar _template)
    {
        if (_template == null)
        {
            return null;
        }

        WCGGGUIMonoBloodBar blood = GameObject.Instantiate(_template);
        if (null == blood)
        {
            return null;
        }

        blood.transform.SetParent(_m_tParentTrans);
        blood.transform.localPosition = Vector3.zero;
        blood.transform.localScale = Vector3.one;

        WCGGGUIWndBloodBar wnd = new WCGGGUIWndBloodBar(blood);
        if (wnd == null)
        {
            ALCommon.releaseGameObj(blood);
            return null;
        }

        // The window stays shown and is collapsed by zero scale, so making a bar visible later
        // needs only a scale change.
        wnd.showWnd();
        wnd.setScale(0.0f);
        return wnd;
	    }

	    override protected string _warningTxt
	    {
		    get
		    {
			    return "WCGBloodUICache";
		    }
	    }

	    override protected void _discardItem(WCGGGUIWndBloodBar _item)
	    {
		    if(_item != null)
		    {
			    _item.discard();
		    }
	    }
	    override protected void _onInit(WCGGGUIMonoBloodBar _template)
	    {
	    }
	    override protected void _resetItem(WCGGGUIWndBloodBar _item)
	    {
		    if(_item != null)
		    {
				_item.setScale(0.0f);
				_item.chgTeamSkillSelectShow(false);
			}
	    }
}
