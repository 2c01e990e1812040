/*
 * Pools battle trigger tip windows under one parent transform. Each new item is a clone of the
 * template component, placed at the parent's local origin and wrapped in a window whose trigger is
 * hidden. Reset hides the trigger again, and discard calls the window's own discard. The parent
 * stored by the constructor is the one piece of state every created item shares.
 */
using UnityEngine;
using GarvaFen;

public class WCGBattleTriggerTipCache : _AALUICacheController<WCGGGUIWndBattleTriggerTip, WCGGGUIMonoBattleTriggerTip>
{
    private Transform _m_tParentTrans = null;

	public WCGBattleTriggerTipCache(Transform _parentTrans, int _minCount, int _maxCount)
        : base(_minCount, _maxCount)
    {
        // A null parent leaves the field null, and SetParent(null) in _createItem then leaves
        // clones at the scene root.
        if (null != _parentTrans)
        {
            _m_tParentTrans = _parentTrans;
        }
    }
    override protected WCGGGUIWndBattleTriggerTip _createItem(WCGGGUIMonoBattleTriggerTip _template)
    {
        if (_template == null)
        {
            return null;
        }

        WCGGGUIMonoBattleTriggerTip TriggerTip = GameObject.Instantiate(_template);
        if (null == TriggerTip)
        {
            return null;
        }

        TriggerTip.transform.SetParent(_m_tParentTrans);
        TriggerTip.transform.localPosition = Vector3.zero;

        WCGGGUIWndBattleTriggerTip wnd = new WCGGGUIWndBattleTriggerTip(TriggerTip);
        if (wnd == null)
        {
            ALCommon.releaseGameObj(TriggerTip);
            return null;
        }

        // The window is shown and only its trigger is hidden, so _resetItem only has to hide the
        // trigger again.
        wnd.showWnd();
        wnd.hideTrigger();
        return wnd;
	    }

	    override protected string _warningTxt
	    {
		    get
		    {
			    return "WCGBattleTriggerTipCache";
		    }
	    }

	    override protected void _discardItem(WCGGGUIWndBattleTriggerTip _item)
	    {
		    if(_item != null)
		    {
			    _item.discard();
		    }
	    }
	    override protected void _onInit(WCGGGUIMonoBattleTriggerTip _template)
	    {
	    }
	    override protected void _resetItem(WCGGGUIWndBattleTriggerTip _item)
	    {
		    if(_item != null)
		    {
				_item.hideTrigger();
			}
	    }

	    override protected void _discard()
	    {
	    }
}
