/// <summary>
/// Full card info of one card, over the screen below.
/// </summary>
public class WCGGUIWndQueueCardInfoNode : WCGUIQueueBaseNode
{
    /// <summary>
    /// The card shown on each entry. It is set once at construction and never reassigned.
    /// </summary>
    private WCGCardInfo _m_ciCardInfo;

    /// <summary>
    /// Unlike the popup steps in this group, it uses the MAIN stage type instead of NONE.
    /// </summary>
    public WCGGUIWndQueueCardInfoNode(WCGCardInfo _cardInfo) : base(EWCGUIQueueStageType.MAIN, EWCGUIQueueNodeType.ADDITION)
    {
        _m_ciCardInfo = _cardInfo;
    }

    override public bool IsCanRollBackQuit   { get { return true; } }
    /// <summary>
    /// It is not flagged for automatic removal, unlike the skill and property popups.
    /// </summary>
    override public bool NeedAutoRemove      { get { return false; } }
    override public bool NeedEnterLastNode   { get { return false; } }
    override public bool isEnable               { get { return true; } }


    override public void EnterNode()
    {
        // Opens the whole card info addition scene for the card. QuitNode closes that same scene.
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCardInfo>.instance.EnterScene(_m_ciCardInfo);
    }

    override public void QuitNode()
    {
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCardInfo>.instance.quitScene();
    }
    override public void onRollBackQuit()           { }
    override public void onCloseQuit()              { }
    override public WCGUIQueueBaseNode makeParentNode()  { return WCGGUIWndQueueMainNode.instance; }
}
