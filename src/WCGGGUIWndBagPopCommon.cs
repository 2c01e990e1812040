/*
 * A shared popup body holding an item icon and close and confirm buttons, used by the sell and use
 * popups. Button clicks are forwarded to the handlers the owning popup registers, and init only
 * passes the item to the icon widget.
 */
using GarvaFen;
using UnityEngine;

public class WCGGGUIWndBagPopCommon : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoBagPopCommon>
{
    public WCGGGUIWndBagPopCommon(WCGGGUIMonoBagPopCommon _wnd) : base(_wnd) { }

    protected override void _onDiscard()
    {
        if (_m_wItem != null)
        {
            _m_wItem.discard();
        }
        _m_dConfirmEvent = null;
        _m_dCloseEvent = null;
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
        if (_m_wItem != null)
        {
            _m_wItem.resetWnd();
        }
    }

    protected override void _onShowWnd()
    {
        if (_m_wItem != null)
        {
            _m_wItem.showWnd();
        }
    }

    protected override void _onWndInitDone()
    {
        if (wnd.item != null)
        {
            _m_wItem = new WCGGGUIWndBagCommonItem(wnd.item);
        }
        ALUGUICommon.combineBtnClick(wnd.closeBtn, _onCloseBtnClick);
        ALUGUICommon.combineBtnClick(wnd.confirmBtn, _onConfirmBtnClick);
    }

    /// <summary>
    /// Only the icon is filled. The owner handles counts and prices.
    /// </summary>
    public void init(WCGBagItem _item)
    {
        if (_m_wItem != null)
        {
            _m_wItem.init(_item);
        }
    }

    /// <summary>
    /// Handlers are combined and null is ignored. Discard clears both delegates, so they must be
    /// registered again after a new init.
    /// </summary>
    public void regCloseBtnEvent(System.Action<GameObject> _event)
    {
        if(_event == null) { return; }
        _m_dCloseEvent += _event;
    }

    public void regConfirmBtnEvent(System.Action<GameObject> _event)
    {
        if (_event == null) { return; }
        _m_dConfirmEvent += _event;
    }

    private void _onCloseBtnClick(GameObject _btn)
    {
        if (_m_dCloseEvent != null)
        {
            _m_dCloseEvent(_btn);
        }
    }

    private void _onConfirmBtnClick(GameObject _btn)
    {
        if (_m_dConfirmEvent != null)
        {
            _m_dConfirmEvent(_btn);
        }
    }

    private WCGGGUIWndBagCommonItem _m_wItem;
    private System.Action<GameObject> _m_dConfirmEvent;
    private System.Action<GameObject> _m_dCloseEvent;
}
