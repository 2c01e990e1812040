/*
 * Shows a single special notice in the battle UI, but only when the actor's team has the trigger's
 * relation to the local player's team.
 */
using UnityEngine;
using GarvaFen;

/// <summary>
/// AI触发 - 显示SingleNotice
/// </summary>
public class WCGAITriggerDealerShowSingleNotice : AITriggerDealer
{
    /// <summary>
    /// 触发器类型
    /// </summary>
    public override EWCGAITriggerType TriggerType
    {
        get
        {
            return EWCGAITriggerType.SHOW_SINGLE_NOTICE;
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
        WCGAITriggerShowSingleNotice trigger = _trigger as WCGAITriggerShowSingleNotice;

        //关系判断
        if (!WCGBattleCommon.IsRelationship(_actor.BelongTeam.BattleMgr.SelfTeam, _actor.BelongTeam, trigger.RelationType))
        {
            // The check compares the local SelfTeam with the actor's team using the trigger's
            // relation type. If it fails, no notice appears.
            return;
        }

        // The notice is shown immediately through the UI singleton, not deferred through a mono
        // task.
        WCGSingleton<WCGGGUIAddSceneBattleSpecialNotice>.instance.showSingleNotice(trigger.NoticeInfo, trigger.Content);
    }
}
