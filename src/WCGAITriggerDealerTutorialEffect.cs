using UnityEngine;

/// <summary>
/// 触发器- 教程效果触发
/// </summary>
public class WCGAITriggerDealerTutorialEffect : AITriggerDealer
{
    /// <summary>
    /// 触发器类型
    /// </summary>
    public override EWCGAITriggerType TriggerType
    {
        get
        {
            return EWCGAITriggerType.DO_TUTORIAL;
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
        WCGAITriggerDoTutorialEffect trigger = _trigger as WCGAITriggerDoTutorialEffect;
        // Runs the tutorial effects at once, with null passed as the second argument.
        WCGTutorialEffectDealMgr.instance.dealTutorialEffect(trigger.tutorialEffectList, null, _timeline);
    }
}
