/*
 * A lock overlay with no data of its own: clicking its button shows the mono's translated
 * selectTip as a centre tip. Unlike the function-lock overlay, it reads no unlock reference when
 * shown.
 */
using UnityEngine;

//功能解锁管理
public class WCGGGUIWndCommonLock : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoCommonLock>
{
    public WCGGGUIWndCommonLock(WCGGGUIMonoCommonLock _wnd) : base(_wnd) { }

    protected override void _onShowWnd() { }
    protected override void _onHideWnd() { }
    protected override void _onReset() { }
    protected override void _onDiscard() { }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
            return;
        GarvaFen.ALUGUICommon.combineBtnClick(wnd.btnSelect, _onClickSelectButton);
    }

    private void _onClickSelectButton(GameObject _go)
    {
        // wnd is not checked here because the handler is bound only when wnd existed at init.
        WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage(wnd.selectTip));
    }
}
