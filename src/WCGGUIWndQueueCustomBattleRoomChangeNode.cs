/// <summary>
/// The host's room settings over the custom battle ready view.
/// </summary>
public class WCGGUIWndQueueCustomBattleRoomChangeNode : WCGUIQueueBaseNode
{

    /// <summary>
    /// Takes no data. Entering only calls showScene on the shared room change addition scene.
    /// </summary>
    public WCGGUIWndQueueCustomBattleRoomChangeNode() : base(EWCGUIQueueStageType.NONE, EWCGUIQueueNodeType.ADDITION)
    {

    }

    override public bool IsCanRollBackQuit   { get { return true; } }
    /// <summary>
    /// Closable by back and flagged for automatic removal, matching the other popup steps in this
    /// group.
    /// </summary>
    override public bool NeedAutoRemove      { get { return true; } }
    override public bool NeedEnterLastNode   { get { return false; } }
    override public bool isEnable               { get { return true; } }


    override public void EnterNode()
    {
        // Unlike the detail popups, which hide a part of their host, quitting here calls quitScene
        // on the whole addition scene.
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCustomBattleRoomChange>.instance.showScene();
    }

    override public void QuitNode()
    {
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCustomBattleRoomChange>.instance.quitScene();
    }
    override public void onRollBackQuit()           { }
    override public void onCloseQuit()              { }
    /// <summary>
    /// The parent returned is the lobby root's shared instance.
    /// </summary>
    override public WCGUIQueueBaseNode makeParentNode()  { return WCGGUIWndQueueMainNode.instance; }
}
