/*
 * Shows a timed tip on the actor, either a clock or a time bar. The duration is a base time plus a
 * value from a variable formula, and durations of 500 or less are skipped.
 */
using UnityEngine;
using GarvaFen;

/// <summary>
/// AI触发 - 显示Tip
/// </summary>
public class WCGAITriggerDealerShowTip : AITriggerDealer
{
    /// <summary>
    /// 触发器类型
    /// </summary>
    public override EWCGAITriggerType TriggerType
    {
        get
        {
            return EWCGAITriggerType.SHOW_TIP;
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
        WCGAITriggerShowTip trigger = _trigger as WCGAITriggerShowTip;
        // A trigger of the wrong type or a null actor ends the call before any formula is
        // evaluated.
        if(trigger==null)
        {
            return;
        }

        if(_actor==null)
        {
            return;
        }

        // The formula is evaluated with the actor as both source and target and added to
        // basicTime. For example, 300 plus 400 gives 700.
        long value = trigger.basicTime + WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_actor, _actor,trigger.variableGroupObj,_variableInfo,_timeline);
        // Totals of 500 or less show nothing. For example, 300 plus 150 equals 450, which is
        // dropped.
        if(value <=500)
        {
            return;
        }
        
        // CLOCK and TIME_BAR pick the two tip views, and both receive the same duration and
        // timeline.
        if (trigger.tipType == EWCGActorTipType.CLOCK)
        {
            _actor.tipInfo.showClockTip(value, _timeline);
        }
        else if(trigger.tipType == EWCGActorTipType.TIME_BAR)
        {
            _actor.tipInfo.showTimelineTip(value, _timeline);
        }
        else
        {
            // Any other tip type is only logged.
            Debug.Log("WCGAITriggerDealerShowTip trigger.tipType:  " + trigger.tipType);
        }
    }
}
