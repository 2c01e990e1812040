/// <summary>
/// The equitable arena's confirm dialog for starting a challenge of one arena.
/// </summary>
public class WCGGUIWndQueueEquitableConfirmFightNode : WCGUIQueueBaseNode
{
    /// <summary>
    /// The arena to confirm, kept from construction and passed to the arena window on each entry.
    /// </summary>
    private WCGEquitableArenaInfo _m_iInfo;

    public WCGGUIWndQueueEquitableConfirmFightNode(WCGEquitableArenaInfo _info) : base(EWCGUIQueueStageType.NONE, EWCGUIQueueNodeType.ADDITION)
    {
        _m_iInfo = _info;
    }

    /// <summary>
    /// Closable by back and flagged for automatic removal, like the other confirm and popup steps.
    /// </summary>
    override public bool IsCanRollBackQuit   { get { return true; } }
    override public bool NeedAutoRemove      { get { return true; } }
    override public bool NeedEnterLastNode   { get { return false; } }
    override public bool isEnable               { get { return true; } }


    override public void EnterNode()
    {
        // Show and hide act on the shared arena window's confirm dialog, leaving the arena window
        // itself to other nodes.
        WCGGGUIWndEquitableArena.instance.showBeginChanllengeConfrim(_m_iInfo);
    }

    override public void QuitNode()
    {
        WCGGGUIWndEquitableArena.instance.hideBeginChanllengeConfrim();
    }
    override public void onRollBackQuit()           { }
    override public void onCloseQuit()              { }
    /// <summary>
    /// The parent returned is the lobby root's shared instance.
    /// </summary>
    override public WCGUIQueueBaseNode makeParentNode()  { return WCGGUIWndQueueMainNode.instance; }
}
