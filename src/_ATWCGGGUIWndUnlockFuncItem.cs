/*
 * An abstract sub-window base for an item that stands for a lockable function. On show it takes
 * the function type from the mono if none is set, subscribes to ON_UNLOCK_STATE_CHANGE, asks
 * WCGUnlockFuncMgr for the current lock state, updates the view, and then calls the derived
 * _onChgViewDeal with the mono's firstUnlockShowTime. Each state-change message repeats that query
 * and refresh, and hiding unsubscribes. The first-unlock button forces the UNLOCK view before
 * calling the derived hook, and the unlock-soon button shows a centred tip.
 */
using GarvaFen;
using UnityEngine;

public abstract class _ATWCGGGUIWndUnlockFuncItem<T> : _AWCCGGGUIBasicSubWnd<T> where T : WCGGGUIMonoBaseUnlockFuncItem
{
    /// <summary>
    /// If this is NONE at show time it is filled from the mono; any other value, such as one set by
    /// a derived class, is kept across shows.
    /// </summary>
    protected EWCGLockFuncType _m_eUnlockFuncType;
    protected EWCGUnlockType _m_eUnlockType;

    public _ATWCGGGUIWndUnlockFuncItem(T _wnd) : base(_wnd)
    {
    }

    public EWCGLockFuncType UnlockFuncType
    {
        get { return this._m_eUnlockFuncType; }
    }
    public EWCGUnlockType UnlockType
    {
        get { return this._m_eUnlockType; }
    }
    protected override void _onShowWnd()
    {
        if (this._m_eUnlockFuncType == EWCGLockFuncType.NONE)
        {
            this._m_eUnlockFuncType = this.wnd.unlockType;
        }
        // Matches the unregister in _onHideWnd, so the item only reacts to changes while it is
        // shown.
        WinMsg.RegisterMsg(WinMsgType.ON_UNLOCK_STATE_CHANGE, _onUnlockStateChg);

        this._m_eUnlockType = WCGSingleton<WCGUnlockFuncMgr>.instance.GetFuncLockType(this._m_eUnlockFuncType);

        if (this.wnd != null)
        {
            this.wnd.chgViewShow(this._m_eUnlockType);
        }
        this._onChgViewDeal(this.wnd.firstUnlockShowTime);
    }
    protected override void _onHideWnd()
    {
        WinMsg.UnregisterMsg(WinMsgType.ON_UNLOCK_STATE_CHANGE, _onUnlockStateChg);
    }
    protected override void _onReset()
    {
    }
    protected override void _onDiscard()
    {
    }
    protected override void _onWndInitDone()
    {
        if (null == this.wnd)
        {
            return;
        }
        GarvaFen.ALUGUICommon.combineBtnClick(this.wnd.firstUnlockClickBtn, this._onFristShowBtnClick);
        GarvaFen.ALUGUICommon.combineBtnClick(this.wnd.unlockSoonClickBtn, this._onUnlockSoonBtnClick);
    }
    /// <summary>
    /// The message arguments are ignored; the state is always read again from the manager.
    /// </summary>
    private void _onUnlockStateChg(params object[] _objs)
    {
        this._m_eUnlockType = WCGSingleton<WCGUnlockFuncMgr>.instance.GetFuncLockType(this._m_eUnlockFuncType);
        this.wnd.chgViewShow(this._m_eUnlockType);
        this._onChgViewDeal(this.wnd.firstUnlockShowTime);
    }
    private void _onFristShowBtnClick(GameObject _go)
    {
        // Forces the unlocked view whatever the manager reports, then lets the derived class
        // react.
        this.wnd.chgViewShow(EWCGUnlockType.UNLOCK);
        this._onFirstShowBtnClick();
    }
    private void _onUnlockSoonBtnClick(GameObject _go)
    {
        // The text key is "#*unlock_soon_" followed by the enum name, and the translated text is
        // used as a format string that gets the function's unlock level as argument 0.
        WCGGGUIWndCenterTips.instance.showTextInfo(string.Format(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*unlock_soon_" + this._m_eUnlockFuncType), WCGSingleton<WCGUnlockFuncMgr>.instance.getUnlockLevel(this._m_eUnlockFuncType)));
    }
    public abstract void _onFirstShowBtnClick();
    /// <summary>
    /// Called after each view change, with the mono's first-unlock show time as the argument.
    /// </summary>
    public abstract void _onChgViewDeal(float _delatTime = 0.0f);

    /// <summary>
    /// The item's screen rect, for tutorial notices pointing at the function it locks.
    /// </summary>
    public bool getUIRect(out Rect _rect)
    {
        return _structureRect(this, out _rect);
    }
}
