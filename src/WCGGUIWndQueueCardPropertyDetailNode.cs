/// <summary>
/// Attack or defence detail popup of a card property.
/// </summary>
public class WCGGUIWndQueueCardPropertyDetailNode : WCGUIQueueBaseNode
{
    /// <summary>
    /// The actor whose property is shown. It is passed together with the panel property on every
    /// entry.
    /// </summary>
    private WCGActorRefObj _m_arActorRef;
    private ActorPanelProperty _m_ppPanelProperty;

    /// <summary>
    /// Uses stage type NONE and the ADDITION node type, the same as the skill detail popups.
    /// </summary>
    public WCGGUIWndQueueCardPropertyDetailNode(WCGActorRefObj _actorRef, ActorPanelProperty _panelProperty, UnityEngine.Vector2 _screenPos) : base(EWCGUIQueueStageType.NONE, EWCGUIQueueNodeType.ADDITION)
    {
        _m_arActorRef = _actorRef;
        _m_ppPanelProperty = _panelProperty;
    }

    override public bool IsCanRollBackQuit   { get { return true; } }
    /// <summary>
    /// Flagged for automatic removal and closable by back, unlike the card info node, which is not
    /// auto-removed.
    /// </summary>
    override public bool NeedAutoRemove      { get { return true; } }
    override public bool NeedEnterLastNode   { get { return false; } }
    override public bool isEnable               { get { return true; } }


    override public void EnterNode()
    {
        // Shows the detail inside the shared card info addition scene. QuitNode hides only the
        // detail and leaves that scene itself open.
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCardInfo>.instance.showCardPropertyDetail(_m_arActorRef, _m_ppPanelProperty);
    }

    override public void QuitNode()
    {
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCardInfo>.instance.hideCardPropertyDetail();
    }
    override public void onRollBackQuit()           { }
    override public void onCloseQuit()              { }
    /// <summary>
    /// The parent returned is the lobby root's shared instance, not a card info node.
    /// </summary>
    override public WCGUIQueueBaseNode makeParentNode()  { return WCGGUIWndQueueMainNode.instance; }
}
