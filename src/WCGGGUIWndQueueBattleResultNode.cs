/// <summary>
/// Battle-stage queue node that shows one of two battle result windows. On entry it picks the star
/// variant or the plain one from the current battle and PVE level data. On quit it hides both. If
/// it cannot be escaped back from, it advances whichever window is visible to its next step.
/// </summary>
public class WCGGGUIWndQueueBattleResultNode : WCGUIQueueBaseNode
{
    public WCGGGUIWndQueueBattleResultNode() : base(EWCGUIQueueStageType.BATTLE, EWCGUIQueueNodeType.MAIN)
    {
       
    }

    override public bool IsCanRollBackQuit   { get { return false; } }
    override public bool NeedAutoRemove      { get { return true; } }
    override public bool NeedEnterLastNode   { get { return false; } }
	override public bool isEnable                  { get { return true; } }


    override public void EnterNode()
    {
        // Uses the star window only when the current battle stage is a WCGGStageBattlePVE and the
        // current PVE level has a non-empty goal list. A level whose goal list is null or has 0
        // entries, or any non-PVE battle, falls through to the plain window. Each branch hides the
        // other window so only one is left shown.
        if (_AWCGGStageBattle.instance != null && _AWCGGStageBattle.instance is WCGGStageBattlePVE && WCGSingleton<WCGPVEInfoMgr>.instance.curPVELevelInfo != null &&
            WCGSingleton<WCGPVEInfoMgr>.instance.curPVELevelInfo.goalList != null && WCGSingleton<WCGPVEInfoMgr>.instance.curPVELevelInfo.goalList.Count > 0)
        {
            WCGGGUIWndBattleResultWithStar.instance.showWnd();
            WCGGGUIWndBattleResult.instance.hideWnd();
        }
        else
        {
            WCGGGUIWndBattleResultWithStar.instance.hideWnd();
            WCGGGUIWndBattleResult.instance.showWnd();
        }
    }

    override public void QuitNode()
    {
        // Hides both windows, so QuitNode needs no record of which one EnterNode chose.
        WCGGGUIWndBattleResult.instance.hideWnd();
        WCGGGUIWndBattleResultWithStar.instance.hideWnd();
    }
    override public void onRollBackQuit()           { }
    override public void onCloseQuit()              { }
    override public WCGUIQueueBaseNode makeParentNode()  { return WCGGUIWndQueueMainNode.instance; }

    /// <summary>
    /// The plain window is checked first. If neither window is showing, nothing happens.
    /// </summary>
    override public void onCannotEscBack()
	{
        if (WCGGGUIWndBattleResult.instance.isShow)
            WCGGGUIWndBattleResult.instance.GoToNextStep();
        else if (WCGGGUIWndBattleResultWithStar.instance.isShow)
            WCGGGUIWndBattleResultWithStar.instance.GoToNextStep();
    }
}
