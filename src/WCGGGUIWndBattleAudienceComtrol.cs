using UnityEngine;
using GarvaFen;

/// <summary>
/// Spectator controls: the return button leaves the watched battle.
/// </summary>
public class WCGGGUIWndBattleAudienceComtrol : _AWCGGGUIBasicWnd<WCGGGUIMonoBattleAudienceControl>
{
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

    private void _onClickReturn(GameObject _go)
    {
        if (null == _AWCGGStageBattle.instance)
        {
            return;
        }
        _AWCGGStageBattle.instance.QuitBattle();
    }
}
