/*
 * Adds resources of one type to a camp's resource manager. The amount is the trigger's fixed count
 * plus a value computed from a variable formula.
 */
using UnityEngine;
using GarvaFen;

/// <summary>
/// AI触发 - 增加阵营资源
/// </summary>
public class WCGAITriggerDealerAddCampRes : AITriggerDealer
{
    /// <summary>
    /// 触发器类型
    /// </summary>
    public override EWCGAITriggerType TriggerType
    {
        get
        {
            return EWCGAITriggerType.ADD_CAMP_RES;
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
        WCGAITriggerAddCampRes trigger = _trigger as WCGAITriggerAddCampRes;

        // The camp is looked up through the global stage battle, so any camp can be credited, not
        // only the actor's own.
        WCGBattleCampInfo camp = _AWCGGStageBattle.instance.BattleMgr.getCampById(trigger.CampID);
        // An unknown camp ID is ignored silently.
        if(camp==null)
        {
            return;
        }
        // The formula is evaluated with the actor as source and no target. For example, Count 10
        // with a formula result of 5 adds 15 resources.
        camp.ResourceMgr.AddResources(trigger.ResType, trigger.Count+(int)WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_actor,null,trigger.ExVariable,_variableInfo,_timeline), _timeline);
    }
}
