/// <summary>
/// Step over the guild settings for changing the guild's national flag.
/// </summary>
public class WCGGUIWndQueueGuildChangeNationalNode : WCGUIQueueBaseNode
{

    /// <summary>
    /// Passes GUILD_CHANGE_NATIONAL as its view type and holds no data.
    /// </summary>
    public WCGGUIWndQueueGuildChangeNationalNode() : base(EWCGUIQueueStageType.NONE, EWCGUIQueueNodeType.ADDITION, EWCGUIQueueUIViewType.GUILD_CHANGE_NATIONAL)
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
        // Shows the national icon window inside the shared guild settings window. QuitNode hides
        // that window alone.
        WCGGGUIWndGuildSetting.instance.showGuildChangeNationalIconWnd();
    }

    override public void QuitNode()
    {
        WCGGGUIWndGuildSetting.instance.hideGuildChangeNationalIconWnd();
    }
    override public void onRollBackQuit()           { }
    override public void onCloseQuit()              { }
    override public WCGUIQueueBaseNode makeParentNode()  { return WCGGUIWndQueueMainNode.instance; }
}
