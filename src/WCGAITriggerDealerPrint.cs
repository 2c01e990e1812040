using UnityEngine;
using GarvaFen;

/// <summary>
/// AI触发 - 打印
/// </summary>
public class WCGAITriggerDealerPrint : AITriggerDealer
{
    /// <summary>
    /// 触发器类型
    /// </summary>
    public override EWCGAITriggerType TriggerType
    {
        get
        {
            return EWCGAITriggerType.PRINT;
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
        WCGAITriggerPrint trigger = _trigger as WCGAITriggerPrint;
        // Logged as a warning so the line shows in builds that filter plain logs; the actor id and
        // Sid tell which unit printed it.
        Debug.LogWarning("Actor: " + _actor.ActorRef.id + " Sid: " + _actor.Sid + " Print AI Str: " + trigger.text);
    }
}
