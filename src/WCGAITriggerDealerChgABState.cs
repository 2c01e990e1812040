using UnityEngine;
using GarvaFen;

/// <summary>
/// AI触发 - 改变AB状态逻辑
/// </summary>
public class WCGAITriggerDealerChgABState : AITriggerDealer
{
    /// <summary>
    /// 触发器类型
    /// </summary>
    public override EWCGAITriggerType TriggerType
    {
        get
        {
            return EWCGAITriggerType.CHG_AB_STATE;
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
        WCGAITriggerChgABState trigger = _trigger as WCGAITriggerChgABState;

        //隐蔽代码 - 改变A/B状态： 由于没考虑PVP的前置条件，于是借助多态处理
        WCGGStageBattlePVE battle = _AWCGGStageBattle.instance as WCGGStageBattlePVE;
        if(battle!=null)
        {
            // If the group id has no team, null is passed on to chgABState.
            battle.chgABState(_AWCGGStageBattle.instance.BattleMgr.GetTeam(trigger.GroupID), trigger.State);
        }
    }
}
