/// <summary>
/// Password dialog of the room list for joining a locked room.
/// </summary>
public class WCGGUIWndQueueCustomBattleRoomPswCheckNode : WCGUIQueueBaseNode
{
    /// <summary>
    /// The room whose password is asked for, kept from construction and handed to the room list
    /// window on every entry.
    /// </summary>
    private WCGCustomBattleRoomInfo _m_riRoomInfo;

    public WCGGUIWndQueueCustomBattleRoomPswCheckNode(WCGCustomBattleRoomInfo _roomInfo) : base(EWCGUIQueueStageType.NONE, EWCGUIQueueNodeType.ADDITION)
    {
        _m_riRoomInfo = _roomInfo;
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
        // The dialog is part of the shared room list window. This node only shows and hides it and
        // keeps no result of the check.
        WCGGGUIWndCustomBattleRoomList.instance.showPasswordCheckWnd(_m_riRoomInfo);
    }

    override public void QuitNode()
    {
        WCGGGUIWndCustomBattleRoomList.instance.hidePassWordCheckWnd();
    }
    override public void onRollBackQuit()           { }
    override public void onCloseQuit()              { }
    /// <summary>
    /// The parent returned is the lobby root's shared instance.
    /// </summary>
    override public WCGUIQueueBaseNode makeParentNode()  { return WCGGUIWndQueueMainNode.instance; }
}
