using UnityEngine;
using GarvaFen;

/// <summary>
/// AI触发 - 改变AB逻辑
/// </summary>
public class WCGAITriggerDealerChgAB : AITriggerDealer
{
    /// <summary>
    /// 触发器类型
    /// </summary>
    public override EWCGAITriggerType TriggerType
    {
        get
        {
            return EWCGAITriggerType.CHG_AB;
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
        WCGAITriggerChgAB trigger = _trigger as WCGAITriggerChgAB;

        //隐蔽代码 - 改变A/B状态： 由于没考虑PVP的前置条件，于是借助多态处理
        WCGGStageBattlePVE battle = _AWCGGStageBattle.instance as WCGGStageBattlePVE;
        if (battle != null)
        {
            // The team comes from the group id and may be null when no team matches.
            battle.chgAB(_AWCGGStageBattle.instance.BattleMgr.GetTeam(trigger.GroupID), trigger.ABId);
        }
    }
}
