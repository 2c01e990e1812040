using UnityEngine;

/// <summary>
/// 移除控制类型Buff
/// </summary>
public class WCGAITriggerDealerRmvControl : AITriggerDealer
{
    /// <summary>
    /// 触发器类型
    /// </summary>
    public override EWCGAITriggerType TriggerType
    {
        get
        {
            return EWCGAITriggerType.RMV_CONTROL;
        }
    }

    /// <summary>
    /// 触发器处理逻辑
    /// </summary>
    /// <param name="_actor"></param>
    /// <param name="_trigger"></param>
    /// <param name="_variableInfo"></param>
    /// <param name="_deep"></param>
    /// <param name="_timeline"></param>
    public override void dealTrigger(WCGActorLogic _actor, _AWCGBasicAITrigger _trigger, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        WCGAITriggerRmvControl trigger = _trigger as WCGAITriggerRmvControl;
        // Removes the control type set on the trigger from the acting unit only.
        _actor.RemoveControl(trigger.CTLType, _timeline);
    }
}
