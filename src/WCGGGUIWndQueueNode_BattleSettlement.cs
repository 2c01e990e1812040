/// <summary>
/// Two battle-stage queue nodes for settlement screens. The honor node stores an honor type, a time
/// value and a next-step callback from its constructor. It passes all three to the settlement ZB
/// window right after showing it. The reward node shows and hides the settlement reward window.
/// Both nodes answer a blocked back action by calling their window's GoToNextStep.
/// </summary>
public class WCGGGUIWndQueueBattleSettlementPlayerHonorNode : WCGUIQueueBaseNode
{
    /// <summary>
    /// Callback handed to the ZB window on entry; it is held here only to be passed through, and
    /// this class never invokes it.
    /// </summary>
    private System.Action _m_aNextStepAcion;

    private EWCGBattleSettlementHonor _m_ePlayerHonorType;

    /// <summary>
    /// Integer passed unchanged to showPlayerHonorInfo; its unit is not interpreted here.
    /// </summary>
    private int _m_iHonorTime;

    /// <summary>
    /// All three arguments are stored as given, with no null or range checks, and are read only in
    /// EnterNode.
    /// </summary>
    public WCGGGUIWndQueueBattleSettlementPlayerHonorNode(EWCGBattleSettlementHonor _playerHonorType, int _honorTime, System.Action _nextStepAction) : base(EWCGUIQueueStageType.BATTLE, EWCGUIQueueNodeType.MAIN)
    {
        _m_aNextStepAcion = _nextStepAction;
        _m_ePlayerHonorType = _playerHonorType;
        _m_iHonorTime = _honorTime;
    }

    override public bool IsCanRollBackQuit   { get { return false; } }
    override public bool NeedAutoRemove      { get { return true; } }
    override public bool NeedEnterLastNode   { get { return false; } }
	override public bool isEnable                  { get { return true; } }

    override public void EnterNode()
    {
        WCGGGUIWndBattleSettlementZB.instance.showWnd();
        // Called after showWnd, so the window is already shown when it receives the honor data.
        // Re-entering the node resends the same stored values.
        WCGGGUIWndBattleSettlementZB.instance.showPlayerHonorInfo(_m_ePlayerHonorType,_m_iHonorTime, _m_aNextStepAcion);
     }

    override public void QuitNode()
    {
        WCGGGUIWndBattleSettlementZB.instance.hideWnd();
    }
    override public void onRollBackQuit()           { }
    override public void onCloseQuit()              { }
    override public WCGUIQueueBaseNode makeParentNode()  { return WCGGUIWndQueueMainNode.instance; }

    override public void onCannotEscBack()
    {
        // Moves the ZB window on rather than leaving the node.
        WCGGGUIWndBattleSettlementZB.instance.GoToNextStep();
    }
}

/// <summary>
/// Settlement reward node with the same fixed flags as the other battle settlement nodes. It has no
/// constructor state of its own.
/// </summary>
public class WCGGGUIWndQueueBattleSettlementRewardNode : WCGUIQueueBaseNode
{
    public WCGGGUIWndQueueBattleSettlementRewardNode() : base(EWCGUIQueueStageType.BATTLE, EWCGUIQueueNodeType.MAIN)
    {
       
    }

    override public bool IsCanRollBackQuit   { get { return false; } }
    override public bool NeedAutoRemove      { get { return true; } }
    override public bool NeedEnterLastNode   { get { return false; } }
	override public bool isEnable               { get { return true; } }


    override public void EnterNode()
    {
        WCGGGUIWndBattleSettlementReward.instance.showWnd();
    }

    override public void QuitNode()
    {
        WCGGGUIWndBattleSettlementReward.instance.hideWnd();
    }
    override public void onRollBackQuit()           { }
    override public void onCloseQuit()              { }
    override public WCGUIQueueBaseNode makeParentNode()  { return WCGGUIWndQueueMainNode.instance; }

     /// <summary>
     /// A blocked back action advances the reward window through GoToNextStep.
     /// </summary>
     override public void onCannotEscBack()
	{
        WCGGGUIWndBattleSettlementReward.instance.GoToNextStep();
	}
}
