/*
 * Keeps the player's current growth-plan stage and updates it from server messages, and it also
 * sends the reward requests. RetGrowUpInfo and OnGoToNextLevel rebuild the stage from config and
 * the server's sub-task list. OnSubTaskUpdated and RetTakeReward change the existing stage in
 * place. UI code subscribes through three Action properties, fired after a level change, a
 * stage-reward change and a single sub-task update, and GetRedTipNum gives the badge.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class LANRARIAGrowUpProgressMgr : WCGSingleton<LANRARIAGrowUpProgressMgr>
{
    private GrowUpProgressInfo _m_curProgressInfo;

    private Action _m_acProgressLevelChg;

    private Action<bool> _m_acStateChg;

    private Action<long> _m_acSubTaskStateChg;

    public LANRARIAGrowUpProgressMgr()
    {
        _m_acProgressLevelChg = null;
        _m_acStateChg = null;
        _m_acSubTaskStateChg = null;
    }

    public GrowUpProgressInfo CurProgressInfo { get { return _m_curProgressInfo; } }

    /// <summary>
    /// Each property holds one delegate, and assigning it replaces any earlier listener unless the
    /// caller combines them.
    /// </summary>
    public Action AcProgressLevelChg
    {
        get { return _m_acProgressLevelChg; }
        set { _m_acProgressLevelChg = value; }
    }
    public Action<bool> AcStateChg
    {
        get { return _m_acStateChg; }
        set { _m_acStateChg = value; }
    }

    public Action<long> AcSubTaskStateChg
    {
        get { return _m_acSubTaskStateChg; }
        set { _m_acSubTaskStateChg = value; }
    }

    //消息定义
    //返回成长计划信息
    public void RetGrowUpInfo(ZALSALIO.p020_GrowthOp.ZALSALIO_020_001_RetGrowthInfo _msg)
    {
        long playerLv = WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.LEVEL];
        // If the server's stage id is above the player's level, the stage for the player's own
        // level is built as fully complete instead; server 12 with player level 10 gives stage 10
        // all complete.
        if (_msg.getGrowThRefId() > playerLv)
        {
            _makeCurPorgressInfoComplete(playerLv);
            return;
        }
        _makeCurPorgressInfo(_msg.getGrowThRefId(), _msg.getHasTookReward(), _msg.getSubTasks());
    }
    //领取阶段奖励
    public void ReqTakeReward()
    {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_020_GrowUpOp.make_002_ReqTakeReward());
    }
    //返回领取阶段奖励
    public void RetTakeReward(ZALSALIO.p020_GrowthOp.ZALSALIO_020_002_RetTakeReward _msg)
    {
        // Marks the current stage reward as taken and then notifies state listeners with true.
        _m_curProgressInfo.SetTakeState(true);

        if (null != _m_acStateChg)
        {
            _m_acStateChg(true);
        }
    }
    //领取子任务奖励
    public void ReqTaskSubTaskReward(long _taskId)
    {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_020_GrowUpOp.make_003_ReqTakeSubReward(_taskId));
    }

    public void RetTaskSubTaskReward(ZALSALIO.p020_GrowthOp.ZALSALIO_020_003_RetTakeSubReward _msg)
    {

    }
    //收到一个任务更新
    public void OnSubTaskUpdated(ZALSALIO.p020_GrowthOp.ZALSALIO_020_050_OnSubTaskUpdated _msg)
    {
        if (null == _m_curProgressInfo)
        {
            return;
        }
        Common.ZALSALIO_GrowthTaskInfo taskInfo = _msg.getSubTask();
        // The task ref id matches the node Id used by SetNodeState, and the same id is passed to
        // the sub-task listener.
        _m_curProgressInfo.SetNodeState(taskInfo.getTaskRefId(), taskInfo.getCurCounter(), taskInfo.getHasTookReward());
        if (null != _m_acSubTaskStateChg)
        {
            _m_acSubTaskStateChg(taskInfo.getTaskRefId());
        }
    }
    //收到推送前往下一个阶段
    public void OnGoToNextLevel(ZALSALIO.p020_GrowthOp.ZALSALIO_020_051_OnGrouthNextStep _msg)
    {
        // This replaces the stage object, so a reference to the old CurProgressInfo taken earlier
        // no longer follows updates.
        _makeCurPorgressInfo(_msg.getGrowThRefId(), _msg.getHasTookReward(), _msg.getSubTasks());
        if (null != _m_acProgressLevelChg)
        {
            _m_acProgressLevelChg();
        }
    }

    private void _makeCurPorgressInfo(
        long _level,
        bool _hasTookReward,
        System.Collections.Generic.List<Common.ZALSALIO_GrowthTaskInfo> subTasks)
    {
        // If config has no stage for the level, the method returns and keeps the previous stage
        // unchanged.
        WCGGrowUpProgressRefObj refObj = WCGSingleton<WCGRefCoreMgr>.instance.growUpProgressMap.getRef(_level);
        if (null == refObj)
        {
            return;
        }
        _m_curProgressInfo = new GrowUpProgressInfo(refObj);
        _m_curProgressInfo.SetTakeState(_hasTookReward);
        // Nodes missing from subTasks keep the default counter 0 and taken true, so they report
        // UNREACH unless their target is 0.
        for (int i = 0; i < subTasks.Count; i++)
        {
            _m_curProgressInfo.SetNodeState(subTasks[i].getTaskRefId(), subTasks[i].getCurCounter(),
                subTasks[i].getHasTookReward());
        }
    }

    private void _makeCurPorgressInfoComplete(long _level)
    {
        WCGGrowUpProgressRefObj refObj = WCGSingleton<WCGRefCoreMgr>.instance.growUpProgressMap.getRef(_level);
        if (null == refObj)
        {
            return;
        }
        _m_curProgressInfo = new GrowUpProgressInfo(refObj);
        _m_curProgressInfo.SetTakeState(true);
        _m_curProgressInfo.SetAllComplete();
    }

    /// <summary>
    /// 获取红点提示个数
    /// </summary>
    /// <returns>The red tip number.</returns>
    public int GetRedTipNum()
    {
        // Returns only 0 or 1, never a count: 1 for an unclaimed stage reward or for any node in
        // REACH state.
        if (null == _m_curProgressInfo)
        {
            return 0;
        }
        if (!_m_curProgressInfo.IsFetched)
        {
            return 1;
        }
        if (null == _m_curProgressInfo.NodeList)
        {
            return 0;
        }
        for (int i = 0; i < _m_curProgressInfo.NodeList.Count; i++)
        {
            if (_m_curProgressInfo.NodeList[i] != null && _m_curProgressInfo.NodeList[i].GetState() == EWCGTaskState.REACH)
            {
                return 1;
            }
        }
        return 0;
    }
}
