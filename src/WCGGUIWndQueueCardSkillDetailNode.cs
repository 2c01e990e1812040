/// <summary>
/// Skill detail popup of a card info window, placed at the tapped skill.
/// </summary>
public class WCGGUIWndQueueCardSkillDetailNode : WCGUIQueueBaseNode
{
    /// <summary>
    /// Card, level, skill and screen point are captured at construction. They are sent unchanged to
    /// the detail window on every entry.
    /// </summary>
    private long _m_lCardId;
    private int _m_iCardLevel;
    private LANRARIASkillRefObj _m_srSkillRef;
    private UnityEngine.Vector2 _m_vShowPos;

    /// <summary>
    /// Uses stage type NONE, unlike the card info node's MAIN.
    /// </summary>
    public WCGGUIWndQueueCardSkillDetailNode(long _cardId, int _cardLevel, LANRARIASkillRefObj _skillRef, UnityEngine.Vector2 _showPos) : base(EWCGUIQueueStageType.NONE, EWCGUIQueueNodeType.ADDITION)
    {
        _m_lCardId = _cardId;
        _m_iCardLevel = _cardLevel;
        _m_srSkillRef = _skillRef;
        _m_vShowPos = _showPos;
    }

    override public bool IsCanRollBackQuit   { get { return true; } }
    override public bool NeedAutoRemove      { get { return true; } }
    override public bool NeedEnterLastNode   { get { return false; } }
    override public bool isEnable               { get { return true; } }


    override public void EnterNode()
    {
        // The window is a shared instance. QuitNode hides it without clearing these fields, so
        // entering again shows the same skill at the same point.
        WCGGGUIWndCardSkillDetail.instance.showWnd(_m_lCardId, _m_iCardLevel, _m_srSkillRef, _m_vShowPos);
    }

    override public void QuitNode()
    {
        WCGGGUIWndCardSkillDetail.instance.hideWnd();
    }
    override public void onRollBackQuit()           { }
    override public void onCloseQuit()              { }
    /// <summary>
    /// The parent returned is always the lobby root's shared instance.
    /// </summary>
    override public WCGUIQueueBaseNode makeParentNode()  { return WCGGUIWndQueueMainNode.instance; }
}
