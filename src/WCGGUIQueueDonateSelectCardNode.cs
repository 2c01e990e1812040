/// <summary>
/// Addition node with stage type NONE that opens the guild addition scene on its
/// donate-card-selection window when entered. On quit it re-enters that same scene with the NONE
/// window value instead of quitting the scene.
/// </summary>
public class WCGGUIQueueDonateSelectCardNode : WCGUIQueueBaseNode
{
    public WCGGUIQueueDonateSelectCardNode() : base(EWCGUIQueueStageType.NONE, EWCGUIQueueNodeType.ADDITION)
    {
       
    }

    override public bool IsCanRollBackQuit   { get { return true; } }
    override public bool NeedAutoRemove      { get { return true; } }
    override public bool NeedEnterLastNode   { get { return false; } }
    override public bool isEnable               { get { return true; } }


    override public void EnterNode()
    {
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneGuildAddition>.instance.enterScene(EWCGGuildInfoAddWnd.DONATE_SELECT_CARD);
    }

    override public void QuitNode()
    {
        // QuitNode does not call quitScene. It calls enterScene again with
        // EWCGGuildInfoAddWnd.NONE, so the guild addition scene stays entered.
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneGuildAddition>.instance.enterScene(EWCGGuildInfoAddWnd.NONE);
    }
    override public void onRollBackQuit()           { }
    override public void onCloseQuit()              { }
    override public WCGUIQueueBaseNode makeParentNode()  { return WCGGUIWndQueueMainNode.instance; }
}
