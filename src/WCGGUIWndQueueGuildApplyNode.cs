/// <summary>
/// Guild step for reviewing join applications and setting the join conditions.
/// </summary>
public class WCGGUIWndQueueGuildApplyNode : WCGUIQueueBaseNode
{

    /// <summary>
    /// Unlike the card popups, the guild steps also pass a UI view type to the base, here
    /// GUILD_APP.
    /// </summary>
    public WCGGUIWndQueueGuildApplyNode() : base(EWCGUIQueueStageType.NONE, EWCGUIQueueNodeType.ADDITION, EWCGUIQueueUIViewType.GUILD_APP)
    {

    }

    /// <summary>
    /// Closable by back and flagged for automatic removal; it never re-enters the node below.
    /// </summary>
    override public bool IsCanRollBackQuit   { get { return true; } }
    override public bool NeedAutoRemove      { get { return true; } }
    override public bool NeedEnterLastNode   { get { return false; } }
    override public bool isEnable               { get { return true; } }


    override public void EnterNode()
    {
        // Entering switches the shared guild addition scene to its APPLY window.
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneGuildAddition>.instance.enterScene(EWCGGuildInfoAddWnd.APPLY);
    }

    override public void QuitNode()
    {
        // Quitting switches that scene to NONE instead of closing it, as every guild addition step
        // here does.
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneGuildAddition>.instance.enterScene(EWCGGuildInfoAddWnd.NONE);
    }
    override public void onRollBackQuit()           { }
    override public void onCloseQuit()              { }
    override public WCGUIQueueBaseNode makeParentNode()  { return WCGGUIWndQueueMainNode.instance; }
}
