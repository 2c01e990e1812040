/*
 * Shows a locked-feature overlay. Each time it is shown, it looks up the unlock reference for the
 * mono's feature type and puts the translated unlock tip into its label. A click shows the mono's
 * translated selectTip as a centre tip. When no reference exists for the type, the label keeps its
 * previous text.
 */
using UnityEngine;
using GarvaFen;

//功能解锁管理
public class WCGGGUIWndCommonFunctionLock : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoCommonFunctionLock>
{
    public WCGGGUIWndCommonFunctionLock(WCGGGUIMonoCommonFunctionLock _wnd) : base(_wnd) { }

    protected override void _onShowWnd(){ if (null != wnd) _refreshWindow(); }
    protected override void _onHideWnd(){}
    protected override void _onReset(){}
    protected override void _onDiscard(){}

    protected override void _onWndInitDone()
    {
        if (null == wnd)
            return;
        GarvaFen.ALUGUICommon.combineBtnClick(wnd.btnSelect, _onClickSelectButton);
    }


    private void _refreshWindow()
    {
        WCGFunctionUnlockRefObj lockRef = WCGSingleton<WCGRefCoreMgr>.instance.unlockMap.getRef((int)wnd.type);
        if (null != lockRef)
        {
            ALUGUICommon.setLabelTxt(wnd.txtUnlockTip, WCGSingleton<WCGTextTranslate>.instance.getLanguage(lockRef.unlock_tip));
        }
    }

    private void _onClickSelectButton(GameObject _go)
    {
        // Uses the mono's own selectTip key, not the reference's unlock_tip.
        WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage(wnd.selectTip));
    }
}
