/*
 * Marks a list of tutorials as done. The work is posted to the mono task manager instead of
 * running inside trigger processing.
 */
using UnityEngine;
using GarvaFen;
/// <summary>
/// 设置教程完成
/// </summary>
public class WCGAITriggerDealerSetTutorialDone : AITriggerDealer 
{
    /// <summary>
    /// 触发器类型
    /// </summary>
    public override EWCGAITriggerType TriggerType       
    {
        get
        {
            return EWCGAITriggerType.SET_TUTORIAL_DONE;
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
        WCGAITriggerSetTutorialDone trigger = _trigger as WCGAITriggerSetTutorialDone;
        // A trigger of the wrong type gives null from the cast, and then nothing is scheduled.
        if (trigger != null)
        {
            // The lambda captures the trigger, so its tutorial ID list is read when the mono task
            // runs, not at trigger time.
            ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(() =>
            {
                WCGSingleton<WCGOutCombatTutorialMgr>.instance.setTutorialDone(trigger.tutorialIdList);
            }));
        }

    }

}
