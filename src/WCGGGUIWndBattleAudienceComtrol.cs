/*
 * A single spectator control window on the NORMAL layer. It loads the control mono from the game
 * resources and, once the window is built, ties the return button to a request to stop watching.
 */
using UnityEngine;
using GarvaFen;

/// <summary>
/// Spectator controls: the return button leaves the watched battle (and its custom room).
/// </summary>
public class WCGGGUIWndBattleAudienceComtrol : _AWCGGGUIBasicWnd<WCGGGUIMonoBattleAudienceControl>
{
    /// <summary>
    /// Created when the class loads. The getter builds a new one only if the field has been
    /// cleared.
    /// </summary>
    private static WCGGGUIWndBattleAudienceComtrol _g_instance = new WCGGGUIWndBattleAudienceComtrol();
    public static WCGGGUIWndBattleAudienceComtrol instance
    {
        get
        {
            if (null == _g_instance)
            {
                _g_instance = new WCGGGUIWndBattleAudienceComtrol();
            }
            return _g_instance;
        }
    }

    protected WCGGGUIWndBattleAudienceComtrol() : base(EALUIWndLayer.NORMAL) { }

    protected override string _monoAssetPath { get { return WCGGGUIMonoBattleAudienceControl.assetPath; } }
    protected override string _monoObjName { get { return WCGGGUIMonoBattleAudienceControl.objName; } }
    protected override ALResourceCore _resourceCore { get { return WCGGameResCore.instance; } }

    protected override void _onShowWnd() { }
    protected override void _onHideWnd() { }
    protected override void _onReset() { }
    protected override void _onDiscard() { }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        ALUGUICommon.combineBtnClick(wnd.btnReturn, _onClickReturn);
    }

    /// <summary>
    /// Asks to stop watching; the answer (RetExitOb) leaves the room and the battle.
    /// </summary>
    private void _onClickReturn(GameObject _go)
    {
        // Nothing changes locally on the tap. Each tap sends the request again, and the window
        // stays as it is until the server's answer is handled.
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_008_CustomGameOp.make_008_017_ReqExitOb());
    }
}
