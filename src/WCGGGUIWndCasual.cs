/*
 * Casual mode entry window, kept as a singleton on the NORMAL layer, whose view is loaded through
 * the game resource core. Its two buttons are bound once the view is ready. Close just steps the
 * UI back, while fight steps back and then arranges for a join-match request to be sent to the
 * server.
 */
using GarvaFen;

public class WCGGGUIWndCasual : _AWCGGGUIBasicWnd<WCGGGUIMonoCasual>
{
    /// <summary>
    /// Created eagerly; the instance getter builds a new one only if this field is null.
    /// </summary>
    private static WCGGGUIWndCasual _g_instance = new WCGGGUIWndCasual();


    protected WCGGGUIWndCasual() : base(GarvaFen.EALUIWndLayer.NORMAL)
    {
    }


    public static WCGGGUIWndCasual instance
    {
        get {
            if (_g_instance == null) {
                _g_instance = new WCGGGUIWndCasual();
            }
            return _g_instance;
        }
    }

    protected override string _monoAssetPath
    {
        get {
            return WCGGGUIMonoCasual.assetPath;
        }
    }

    protected override string _monoObjName
    {
        get {
            return WCGGGUIMonoCasual.objName;
        }
    }

    protected override GarvaFen.ALResourceCore _resourceCore
    {
        get {
            return WCGGameResCore.instance;
        }
    }

    protected override void _onShowWnd()
    {
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
    }

    protected override void _onDiscard()
    {
    }


    protected override void _onWndInitDone()
    {
        if (wnd == null) {
            return;
        }
        // Both bindings are skipped when the view is missing.
        ALUGUICommon.combineBtnClick(wnd.btnFight, _onClickFight);
        ALUGUICommon.combineBtnClick(wnd.btnClose, _onClickClose);
    }


    private void _onClickFight(UnityEngine.GameObject _go)
    {
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
        // The request is not sent here; it is registered on the main scene as an init delegate
        // after the UI rollback.
        _ATWCGBasicUIScene<WCGGUISceneMain>.instance.regInitDelegate(() => {
            //发送到 服务器
            WCGGSClientListener.sendMsgByLog
            (WCGGSWriter_017_CasualOp.make_006_ReqJoinCasualMatch ( 101 ) );
        });
    }

    private void _onClickClose(UnityEngine.GameObject _go)
    {
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
    }
}
