/// <summary>
/// Step over the guild settings for changing the guild icon.
/// </summary>
public class WCGGUIWndQueueGuildChangeIconNode : WCGUIQueueBaseNode
{

    /// <summary>
    /// Passes GUILD_CHANGE_ICON as its view type; it carries no other data.
    /// </summary>
    public WCGGUIWndQueueGuildChangeIconNode() : base(EWCGUIQueueStageType.NONE, EWCGUIQueueNodeType.ADDITION, EWCGUIQueueUIViewType.GUILD_CHANGE_ICON)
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
        // The icon window belongs to the shared guild settings window. This node only shows and
        // hides it, leaving the settings window itself untouched.
        WCGGGUIWndGuildSetting.instance.showGuildChangeIconWnd();
    }

    override public void QuitNode()
    {
        WCGGGUIWndGuildSetting.instance.hideGuildChangeIconWnd();
    }
    override public void onRollBackQuit()           { }
    override public void onCloseQuit()              { }
    override public WCGUIQueueBaseNode makeParentNode()  { return WCGGUIWndQueueMainNode.instance; }
}
