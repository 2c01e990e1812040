/// <summary>
/// Step over the guild settings for editing the guild manifesto.
/// </summary>
public class WCGGUIWndQueueGuildChangeManifestoNode : WCGUIQueueBaseNode
{

    /// <summary>
    /// Passes GUILD_CHANGE_MANIFESTO as its view type and holds no data of its own.
    /// </summary>
    public WCGGUIWndQueueGuildChangeManifestoNode() : base(EWCGUIQueueStageType.NONE, EWCGUIQueueNodeType.ADDITION, EWCGUIQueueUIViewType.GUILD_CHANGE_MANIFESTO)
    {

    }

    /// <summary>
    /// Closable by back and flagged for automatic removal, like the other guild setting steps.
    /// </summary>
    override public bool IsCanRollBackQuit   { get { return true; } }
    override public bool NeedAutoRemove      { get { return true; } }
    override public bool NeedEnterLastNode   { get { return false; } }
    override public bool isEnable               { get { return true; } }


    override public void EnterNode()
    {
        // Only toggles the manifesto window of the shared guild settings window. The guild
        // addition scene is not switched here.
        WCGGGUIWndGuildSetting.instance.showGuildChangeManifestoWnd();
    }

    override public void QuitNode()
    {
        WCGGGUIWndGuildSetting.instance.hideGuildChangeManifestoWnd();
    }
    override public void onRollBackQuit()           { }
    override public void onCloseQuit()              { }
    override public WCGUIQueueBaseNode makeParentNode()  { return WCGGUIWndQueueMainNode.instance; }
}
