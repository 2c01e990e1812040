using UnityEngine;
using GarvaFen;

/// <summary>
/// AI触发 - 显示AddNotice
/// </summary>
public class WCGAITriggerDealerShowAddNotice : AITriggerDealer
{
    /// <summary>
    /// 触发器类型
    /// </summary>
    public override EWCGAITriggerType TriggerType
    {
        get
        {
            return EWCGAITriggerType.SHOW_ADD_NOTICE;
        }
    }

    /// <summary>
    /// 处理AI触发
    /// </summary>
    /// <param name="_actor">actor实例</param>
    /// <param name="_trigger">AI触发基类</param>
    /// <param name="_variableInfo">变量公式数据</param>
    /// <param name="_deep">层数</param>
    /// <param name="_timeline">时间线</param>
    public override void dealTrigger(WCGActorLogic _actor, _AWCGBasicAITrigger _trigger, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        // Shows an add-style notice, filtered by the same team relation test as SHOW_NOTICE.
        WCGAITriggerShowAddNotice trigger = _trigger as WCGAITriggerShowAddNotice;

        //关系判断
        if (!WCGBattleCommon.IsRelationship(_actor.BelongTeam.BattleMgr.SelfTeam, _actor.BelongTeam, trigger.RelationType))
        {
            return;
        }

        WCGShowAddNoticeMonoTask.dealAction(trigger.NoticeInfo, trigger.Content);
    }
}
