/// <summary>
/// Guild step for the donation log.
/// </summary>
public class WCGGUIWndQueueGuildDonateLogNode : WCGUIQueueBaseNode
{

    /// <summary>
    /// Passes GUILD_DONAT_LOG as its view type and holds no data.
    /// </summary>
    public WCGGUIWndQueueGuildDonateLogNode() : base(EWCGUIQueueStageType.NONE, EWCGUIQueueNodeType.ADDITION, EWCGUIQueueUIViewType.GUILD_DONAT_LOG)
    {

    }

    /// <summary>
    /// Closable by back and flagged for automatic removal, like the other guild addition steps.
    /// </summary>
    override public bool IsCanRollBackQuit   { get { return true; } }
    override public bool NeedAutoRemove      { get { return true; } }
    override public bool NeedEnterLastNode   { get { return false; } }
    override public bool isEnable               { get { return true; } }


    override public void EnterNode()
    {
        // Switches the shared guild addition scene to its DONATE_LOG window.
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneGuildAddition>.instance.enterScene(EWCGGuildInfoAddWnd.DONATE_LOG);
    }

    override public void QuitNode()
    {
        // Quitting sets the scene to NONE rather than closing it, the same exit as the apply and
        // setting steps.
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneGuildAddition>.instance.enterScene(EWCGGuildInfoAddWnd.NONE);
    }
    override public void onRollBackQuit()           { }
    override public void onCloseQuit()              { }
    override public WCGUIQueueBaseNode makeParentNode()  { return WCGGUIWndQueueMainNode.instance; }
}
