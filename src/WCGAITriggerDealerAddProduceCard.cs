/*
 * Gives the actor's team more copies of the card that the actor itself produces. The count is a
 * fixed base plus a variable-formula bonus.
 */
using UnityEngine;
using GarvaFen;

/// <summary>
/// AI触发 - 增加生产卡片
/// </summary>
public class WCGAITriggerDealerAddProduceCard : AITriggerDealer
{
    /// <summary>
    /// 触发器类型
    /// </summary>
    public override EWCGAITriggerType TriggerType
    {
        get
        {
            return EWCGAITriggerType.ADD_PRODUCE_CARD;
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
        WCGAITriggerAddProduceCard trigger = _trigger as WCGAITriggerAddProduceCard;
        // The formula is evaluated with the actor as both source and target. For example, count 2
        // plus a result of 1 gives 3.
        int value = trigger.count + (int)WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_actor, _actor, trigger.ValueVariable,_variableInfo,_timeline);
        // The card ID comes from the actor's own reference data (produce_id), not from the
        // trigger, so the same trigger grants different cards to different actors.
        _actor.BelongTeam.CardMgr.AddCard(_actor.ActorRef.produce_id, value, _deep, _timeline);
    }
}
