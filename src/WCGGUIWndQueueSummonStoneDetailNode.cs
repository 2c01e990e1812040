/// <summary>
/// Sub node on the main stage that shows one summon stone's detail inside the summon stone view on
/// enter and hides that detail on quit. The state info captured at construction is passed to
/// ShowStoneDetail each time EnterNode runs. The node can roll back, auto-removes, does not
/// re-enter the last node and is always enabled, and its parent is WCGGUIWndQueueMainNode.instance.
/// </summary>
public class WCGGUIWndQueueSummonStoneDetailNode : WCGUIQueueBaseNode
{

    private SummonStoneStateInfo _m_ssSummonStoneStateInfo;
    public WCGGUIWndQueueSummonStoneDetailNode(SummonStoneStateInfo _summonStoneStateInfo)
        : base(EWCGUIQueueStageType.MAIN, EWCGUIQueueNodeType.SUB)
    {
        _m_ssSummonStoneStateInfo = _summonStoneStateInfo;
    }

    public override bool IsCanRollBackQuit
    {
        get
        {
            return true;
        }
    }

    public override bool NeedAutoRemove
    {
        get
        {
            return true;
        }
    }

    public override bool NeedEnterLastNode
    {
        get
        {
            return false;
        }
    }

    public override bool isEnable
    {
        get
        {
            return true;
        }
    }

    public override void EnterNode()
    {
        WCGGGUIWndSummonStoneView.instance.ShowStoneDetail(_m_ssSummonStoneStateInfo);

    }

    /// <summary>
    /// QuitNode calls only HideStoneDetail and does not hide WCGGGUIWndSummonStoneView itself.
    /// </summary>
    public override void QuitNode()
    {
        WCGGGUIWndSummonStoneView.instance.HideStoneDetail();
    }

    public override void onRollBackQuit()
    {
    }

    public override void onCloseQuit()
    {
    }

    public override WCGUIQueueBaseNode makeParentNode()
    {
        return WCGGUIWndQueueMainNode.instance;
    }
}
