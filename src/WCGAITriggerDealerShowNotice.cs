using UnityEngine;
using GarvaFen;

/// <summary>
/// AI触发 - 显示Notice
/// </summary>
public class WCGAITriggerDealerShowNotice : AITriggerDealer
{
    /// <summary>
    /// 触发器类型
    /// </summary>
    public override EWCGAITriggerType TriggerType
    {
        get
        {
            return EWCGAITriggerType.SHOW_NOTICE;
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
        // Shows a notice only when the actor's team stands in the trigger's relation to the local
        // player's team.
        WCGAITriggerShowNotice trigger = _trigger as WCGAITriggerShowNotice;

        //关系判断
        if (!WCGBattleCommon.IsRelationship(_actor.BelongTeam.BattleMgr.SelfTeam, _actor.BelongTeam, trigger.RelationType))
        {
            return;
        }

        // Shares its display task with SHOW_ADD_NOTICE, so both types look the same on screen.
        WCGShowAddNoticeMonoTask.dealAction(trigger.NoticeInfo, trigger.Content);
    }
}
