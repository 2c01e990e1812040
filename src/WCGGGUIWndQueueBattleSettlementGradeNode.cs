/// <summary>
/// Battle-stage MAIN node that shows the battle settlement grade window while it is in the queue
/// and hides it on quit. When the node cannot be escaped back from, it asks that window to go to
/// its next step instead.
/// </summary>
public class WCGGGUIWndQueueBattleSettlementGradeNode : WCGUIQueueBaseNode
{
    public WCGGGUIWndQueueBattleSettlementGradeNode() : base(EWCGUIQueueStageType.BATTLE, EWCGUIQueueNodeType.MAIN)
    {
       
    }

    override public bool IsCanRollBackQuit   { get { return false; } }
    override public bool NeedAutoRemove      { get { return true; } }
    override public bool NeedEnterLastNode   { get { return false; } }
	override public bool isEnable                  { get { return true; } }


    override public void EnterNode()
    {
        WCGGGUIWndBattleSettlementGrade.instance.showWnd();
     }

    override public void QuitNode()
    {
        WCGGGUIWndBattleSettlementGrade.instance.hideWnd();
    }
    override public void onRollBackQuit()           { }
    override public void onCloseQuit()              { }
    override public WCGUIQueueBaseNode makeParentNode()  { return WCGGUIWndQueueMainNode.instance; }

    /// <summary>
    /// Forwards the blocked back action to the grade window's GoToNextStep, so the user moves
    /// forward through settlement rather than staying.
    /// </summary>
    override public void onCannotEscBack()
    {
        WCGGGUIWndBattleSettlementGrade.instance.GoToNextStep();
    }
}
