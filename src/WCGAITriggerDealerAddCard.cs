using UnityEngine;
using GarvaFen;

/// <summary>
/// AI触发 - 增加卡片
/// </summary>
public class WCGAITriggerDealerAddCard : AITriggerDealer
{
    /// <summary>
    /// 触发器类型
    /// </summary>
    public override EWCGAITriggerType TriggerType
    {
        get
        {
            return EWCGAITriggerType.ADD_CARD;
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
        // Card count is the base count plus the calculated variable, e.g. 2 plus 1 gives 3 cards.
        WCGAITriggerAddCard trigger = _trigger as WCGAITriggerAddCard;
        // The variable result is truncated by the int cast, and a negative result can bring the
        // total below the base.
        int value = trigger.count + (int)WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_actor, _actor, trigger.ValueVariable, _variableInfo, _timeline);
        // Cards go to the actor's own team whatever the card's id is.
        _actor.BelongTeam.CardMgr.AddCard(trigger.actorId, value, _deep, _timeline);
    }
}
