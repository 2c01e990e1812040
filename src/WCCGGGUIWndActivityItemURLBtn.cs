/*
 * Wraps a URL button view: the click handler is attached when the view finishes initialising and
 * detached on discard, and each click opens a web address in the system browser.
 */
using UnityEngine;
using GarvaFen;

public class WCCGGGUIWndActivityItemURLBtn : _AWCCGGGUIBasicSubPrefabWnd<WCCGGGUIMonoActivityItemURLBtn>
{
    public WCCGGGUIWndActivityItemURLBtn(WCCGGGUIMonoActivityItemURLBtn _wnd) : base(_wnd){}

    protected override void _onShowWnd() { }

    protected override void _onHideWnd(){}

    protected override void _onReset(){}

    protected override void _onDiscard()
    {
        if (null != wnd)
        {
            ALUGUICommon.uncombineBtnClick(wnd.btn, _onClickSelectButton);
        }
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd) { return; }
        ALUGUICommon.combineBtnClick(wnd.btn, _onClickSelectButton);
    }


    private void _onClickSelectButton(GameObject _go)
    {
        if (null == wnd)
        {
            return;
        }

        // The query is appended straight onto url, so url must already end in '?' or '&' for cid
        // and sid to arrive as separate parameters.
        Application.OpenURL(wnd.url + "cid="+ WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID + "&sid=" + WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.serverId);

    }
}
