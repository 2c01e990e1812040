/// <summary>
/// Addition node with stage type NONE that calls showAddFriend on the friend addition scene when
/// entered and hideAddFriend when quit. It has fixed flags and no state.
/// </summary>
public class WCGGUIWndQueueAddFriendNode : WCGUIQueueBaseNode
{
    public WCGGUIWndQueueAddFriendNode() : base(EWCGUIQueueStageType.NONE, EWCGUIQueueNodeType.ADDITION)
    {
       
    }

    override public bool IsCanRollBackQuit   { get { return true; } }
    override public bool NeedAutoRemove      { get { return true; } }
    override public bool NeedEnterLastNode   { get { return false; } }
    override public bool isEnable               { get { return true; } }


    override public void EnterNode()
    {
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneFriend>.instance.showAddFriend();
    }

    override public void QuitNode()
    {
        // Hides only the add-friend part through hideAddFriend; it does not quit the friend
        // addition scene.
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneFriend>.instance.hideAddFriend();
    }
    override public void onRollBackQuit()           { }
    override public void onCloseQuit()              { }
    override public WCGUIQueueBaseNode makeParentNode()  { return WCGGUIWndQueueMainNode.instance; }
}
