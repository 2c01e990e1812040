/*
 * A notice window whose asset path and name are given per instance, and which closes itself after
 * a delay. showNoticeWnd makes it visible by setting its scale to 1, starts its animation and
 * schedules an auto-close task through ALMonoTaskMgr. The shared _m_iOpSerialize counter goes up
 * on every show, hide, reset and discard. Each task keeps the value it saw when it was created and
 * hides the window only if the counter still holds that value. Any later operation therefore
 * cancels a pending auto-close.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndBattleAddNotice : _AWCGGGUIBasicWnd<WCGGGUIMonoBattleSpecialNotice>
{
    private string _m_sAssetPath;
    private string _m_sAssetName;
    public WCGGGUIWndBattleAddNotice(string _assetPath, string _assetName)
        : base(EALUIWndLayer.ADDITION_NOOP)
    {
        // Starts the serial at 1. The first show raises it to 2 before any task captures it.
        _m_iOpSerialize = 1;
        _m_sAssetPath = _assetPath;
        _m_sAssetName = _assetName;
    }

    protected override string _monoAssetPath
    {
        get { return _m_sAssetPath; }
    }

    protected override string _monoObjName
    {
        get { return _m_sAssetName; }
    }

    protected override ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
    }

    private int _m_iOpSerialize;

    /// <summary>
    /// 显示通告窗口
    /// </summary>
    public void showNoticeWnd()
    {
        // The counter goes up before the task is created, so the new task captures this show's
        // value and any task left from an earlier show stops matching.
        _m_iOpSerialize++;
        if (null == wnd)
            return;
        // A negative delay counts as not set. The error is logged and the fallback delay of 1f is
        // used, so the notice still closes on its own.
        if (wnd.autoCloseDelayTime >= 0.0f)
        {
            ALMonoTaskMgr.instance.addMonoTask(new WCGGGUIMonoTaskBattleAddNoticeAutoClose(this), wnd.autoCloseDelayTime);
        }
        else
        {
            Debug.LogError("Notice: " + _m_sAssetPath + _m_sAssetName + " don't set close delay time");
            ALMonoTaskMgr.instance.addMonoTask(new WCGGGUIMonoTaskBattleAddNoticeAutoClose(this), 1f);
        }
        // Visibility is switched by scale, 1 here and 0 in hideNoticeWnd, not by deactivating the
        // object.
        ALUGUICommon.setUIObjScale(wnd, 1f);
        if (null != wnd)
        {
            wnd.startAni();
        }
    }

    /// <summary>
    /// 隐藏通告窗口
    /// </summary>
    public void hideNoticeWnd()
    {
        // Hiding also raises the counter, so a pending auto-close task does nothing. This covers a
        // close-button hide as well as the task's own call.
        _m_iOpSerialize++;
        ALUGUICommon.setUIObjScale(wnd, 0f);
        if (null != wnd)
        {
            wnd.stopAni();
        }
    }

    protected override void _onShowWnd()
    {

    }

    protected override void _onHideWnd()
    {
        _m_iOpSerialize++;
    }

    protected override void _onReset()
    {
        _m_iOpSerialize++;
    }

    protected override void _onDiscard()
    {
        _m_iOpSerialize++;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
            return;
        // The close button takes the same path as the auto-close task.
        ALUGUICommon.combineBtnClick(wnd.clickCloseBtn, _onClickCloseBtn);
    }

    private void _onClickCloseBtn(GameObject _go)
    {
        this.hideNoticeWnd();
    }

    public void setContent(string _content)
    {
        if (wnd != null)
        {
            // The content is a translation key that goes through WCGTextTranslate. Nothing happens
            // before the window's mono is loaded.
            ALUGUICommon.setLabelTxt(wnd.contentText, WCGSingleton<WCGTextTranslate>.instance.getLanguage(_content));
        }
    }

    /// <summary>
    /// 隐藏自动关闭通告任务
    /// </summary>
    public class WCGGGUIMonoTaskBattleAddNoticeAutoClose : _IALBaseMonoTask
    {
        private WCGGGUIWndBattleAddNotice _m_wnd;
        private int _m_iOpSerialize;
        public WCGGGUIMonoTaskBattleAddNoticeAutoClose(WCGGGUIWndBattleAddNotice _wnd)
        {
            _m_wnd = _wnd;
            // Example: after the constructor and one show the counter is 2 and the task keeps 2. A
            // hide then raises it to 3, so deal finds 2 ≠ 3 and returns without hiding again.
            _m_iOpSerialize = _m_wnd._m_iOpSerialize;
        }
        public void deal()
        {
            // A mismatch means some show, hide, reset or discard came after this task was
            // scheduled, so the task is stale.
            if (this._m_iOpSerialize != this._m_wnd._m_iOpSerialize)
                return;
            this._m_wnd.hideNoticeWnd();
        }
    }
}
