/*
 * Wraps one custom-match-type tab. It keeps the match type it was built with and passes each
 * select-button click to one optional callback, with the tab itself as the argument. It also owns
 * an unlock-function sub-window that is created at init and discarded on release.
 */
using UnityEngine;

public class WCGGCustomRoomMatchTab : _ATWCGGGUIWndToggleItem<WCGGGUIMonoCustomBattleRoomTab>
{
    private EWCGCustomMatchType _m_eTabType;
    public System.Action<WCGGCustomRoomMatchTab> clickSelectDelegate;
    
    
    /// <summary>
    /// 获得解锁窗口模块
    /// </summary>
    private WCGGGUIWndBaseUnlockFunction _m_wBaseUnlockFunctionWns;


    public WCGGCustomRoomMatchTab(WCGGGUIMonoCustomBattleRoomTab _wnd, EWCGCustomMatchType _tabType) : base(_wnd)
    {
        _m_eTabType = _tabType;

        clickSelectDelegate = null;
    }

    public EWCGCustomMatchType tabType
    {
        get
        {
            return _m_eTabType;
        }
    }

    /// <summary>
    /// With no listener set, a click does nothing; the tab passes itself so the listener can read
    /// tabType.
    /// </summary>
    protected override void _onClickSelectButton(GameObject _go)
    {
        if (null != clickSelectDelegate)
            clickSelectDelegate(this);
    }
    /// <summary>
    ///  windows初始化完成
    /// </summary>
    protected override void _onWndInitDone()
    {
        base._onWndInitDone();
        //  解锁窗口初始化
        if (wnd != null && wnd.unlockItem != null)
        {
            // Created only when the view has an unlock item; otherwise the field stays null and
            // discard skips it.
            _m_wBaseUnlockFunctionWns = new WCGGGUIWndBaseUnlockFunction(wnd.unlockItem);
        }
    }


    /// <summary>
    ///  释放自己
    /// </summary>
    protected override void _onDiscard()
    {
        base._onDiscard();

        clickSelectDelegate = null;

        //  解锁窗口释放
        if (_m_wBaseUnlockFunctionWns != null)
        {
            _m_wBaseUnlockFunctionWns.discard();
        }
        _m_wBaseUnlockFunctionWns = null;
    }
}
