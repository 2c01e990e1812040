/*
生命周期：Unity执行(10 WCGGUIAddQueueRecordDetailNode)
*/

using UnityEngine;

/// <summary>
/// Queue node that shows one battle record in detail. The record given to the constructor goes to
/// the record-detail addition scene on EnterNode. Leaving takes two steps: QuitNode hides the
/// two-to-two opponent detail window and passes the scene's quitScene as the callback.
/// </summary>
public class WCGGUIAddQueueRecordDetailNode : WCGUIQueueBaseNode
{

    // Member
    private BattleRecordInfo _m_briRecordInfo;
    public WCGGUIAddQueueRecordDetailNode(BattleRecordInfo _recordInfo)
        : base(EWCGUIQueueStageType.MAIN, EWCGUIQueueNodeType.ADDITION)
    {
        _m_briRecordInfo = _recordInfo;
    }
    // Override:
    public override bool IsCanRollBackQuit
    {
        get { return true; }
    }
    public override bool NeedAutoRemove
    {
        get { return true; }
    }
    public override bool NeedEnterLastNode
    {
        get { return false; }
    }
    public override bool isEnable
    {
        get { return true; }
    }

    public override void EnterNode()
    {
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneRecordDetail>.instance.showScene(_m_briRecordInfo);
    }
    public override void QuitNode()
    {
        // The scene quit is handed over as a method group, so when it runs is left to hideWnd.
        WCGGGUIWndTwoToTwoOpponentDetail.instance.hideWnd(_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneRecordDetail>.instance.quitScene);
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
