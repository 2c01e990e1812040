/*
 * Takes resources of one type away from a camp's resource manager. The amount is the trigger's
 * count plus a value computed from a variable formula.
 */
using UnityEngine;
using GarvaFen;

/// <summary>
/// AI触发 - 删除阵营资源
/// </summary>
public class WCGAITriggerDealerDelCampRes : AITriggerDealer
{
    /// <summary>
    /// 触发器类型
    /// </summary>
    public override EWCGAITriggerType TriggerType
    {
        get
        {
            return EWCGAITriggerType.DEL_CAMP_RES;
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
        WCGAITriggerDelCampRes trigger = _trigger as WCGAITriggerDelCampRes;
        
        // The camp is found through the global stage battle by the trigger's camp ID.
        WCGBattleCampInfo camp = _AWCGGStageBattle.instance.BattleMgr.getCampById(trigger.CampID);
        // An unknown camp ID is ignored silently.
        if(camp==null)
        {
            return;
        }

        // The formula is evaluated with the actor as source and no target. For example, Count 8
        // with a result of 2 removes 10.
        camp.ResourceMgr.RemoveResources(trigger.ResType, trigger.Count + (int)WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_actor, null, trigger.ExVariable, _variableInfo, _timeline), _timeline);
    }
}
