using UnityEngine;
using GarvaFen;

/// <summary>
/// AI触发 - 小队TEAM_TRIGGER效果
/// </summary>
public class WCGAITriggerDealerTeamTrigger : AITriggerDealer
{
    /// <summary>
    /// 触发器类型
    /// </summary>
    public override EWCGAITriggerType TriggerType
    {
        get
        {
            return EWCGAITriggerType.TEAM_TRIGGER;
        }
    }

    /// <summary>
    /// - 处理AI触发
    /// </summary>
    /// <param name="_actor">actor实例</param>
    /// <param name="_trigger">AI触发基类</param>
    /// <param name="_variableInfo">变量公式数据</param>
    /// <param name="_deep">层数</param>
    /// <param name="_timeline">时间线</param>
    public override void dealTrigger(WCGActorLogic _actor, _AWCGBasicAITrigger _trigger, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        WCGAITriggerTeamTrigger trigger = _trigger as WCGAITriggerTeamTrigger;
        if(trigger==null)
        {
            return;
        }

        // Hands the nested team trigger to the team trigger manager with the actor's team and the
        // actor as target.
        WCGSingleton<WCGTeamTriggerDealMgr>.instance.dealTrigger(trigger.teamTrigger, _actor.BelongTeam, new WCGAITarInfoInstance(_actor),_deep, _timeline);
    }
}
