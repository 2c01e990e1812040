/// <summary>
/// Step over the guild settings for renaming the guild.
/// </summary>
public class WCGGUIWndQueueGuildChangeNameNode : WCGUIQueueBaseNode
{

    /// <summary>
    /// Passes GUILD_CHANGE_NAME as its view type and keeps no data.
    /// </summary>
    public WCGGUIWndQueueGuildChangeNameNode() : base(EWCGUIQueueStageType.NONE, EWCGUIQueueNodeType.ADDITION, EWCGUIQueueUIViewType.GUILD_CHANGE_NAME)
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
        // Shows the rename window of the shared guild settings window. QuitNode hides only that
        // window, not the settings window.
        WCGGGUIWndGuildSetting.instance.showGuildChangeNameWnd();
    }

    override public void QuitNode()
    {
        WCGGGUIWndGuildSetting.instance.hideGuildChangeNameWnd();
    }
    override public void onRollBackQuit()           { }
    override public void onCloseQuit()              { }
    override public WCGUIQueueBaseNode makeParentNode()  { return WCGGUIWndQueueMainNode.instance; }
}
