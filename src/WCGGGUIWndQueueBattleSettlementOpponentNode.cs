/// <summary>
/// Battle-stage node for the settlement opponent window. Entering shows that window and hides the
/// settle background window. Quitting hides it and leaves the data-analysis addition scene if it is
/// entered. A blocked back action returns the settlement scene to main.
/// </summary>
public class WCGGGUIWndQueueBattleSettlementOpponentNode : WCGUIQueueBaseNode
{
    public WCGGGUIWndQueueBattleSettlementOpponentNode() : base(EWCGUIQueueStageType.BATTLE, EWCGUIQueueNodeType.MAIN)
    {
       
    }

    override public bool IsCanRollBackQuit   { get { return false; } }
    override public bool NeedAutoRemove      { get { return true; } }
    override public bool NeedEnterLastNode   { get { return false; } }
	override public bool isEnable                  { get { return true; } }


    override public void EnterNode()
    {
        WCGGGUIWndBattleSettlementOpponent.instance.showWnd();
        // Hides the settle background window while the opponent window is up; QuitNode does not
        // show it again.
        WCGGGUIWndSettleBackGround.instance.hideWnd();
     }

    override public void QuitNode()
    {
        WCGGGUIWndBattleSettlementOpponent.instance.hideWnd();

        // Quits the data-analysis addition scene only when it reports isEntered, so quitting this
        // node when that scene is not open skips the call.
        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneDataAnalysis>.instance.isEntered)
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneDataAnalysis>.instance.quitScene();
    }
    override public void onRollBackQuit()           { }
    override public void onCloseQuit()              { }
    override public WCGUIQueueBaseNode makeParentNode()  { return WCGGUIWndQueueMainNode.instance; }

    override public void onCannotEscBack()
    {
        // Unlike the other settlement nodes, a blocked back action here leaves settlement through
        // the battle settlement scene's ReturnToMain instead of stepping a window forward.
        _ATWCGBasicUIScene<WCGGGUISceneBattleSettlement>.instance.ReturnToMain();
    }
}
