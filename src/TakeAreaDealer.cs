/*
 * Claims map areas for the effect target's group. An actor chosen from the caster or the target by
 * AreaTargetType supplies the position. Every area the map reports at that actor's center gets its
 * owning group set to the effect target's team group id.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 占领某个地点处理
/// </summary>
public class TakeAreaDealer : EffectDealer
{
    public TakeAreaDealer() { }

    public override EWCGEffectType effectType
    {
        get
        {
            return EWCGEffectType.TAKE_AREA;
        }
    }

    public override void DealEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, WCGActorLogic _target, WCGActorLogic _effectTarget, _AWCGEffectInfo _effectInfo, bool _crit, bool _dodge, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        WCGEffectTakeArea takeArea = _effectInfo as WCGEffectTakeArea;
        WCGActorLogic target = WCGBattleCommon.GetTarget(_caster, _target, takeArea.AreaTargetType);
        // A null selected actor leaves every area unchanged.
        if (target == null)
        {
            return;
        }
        List<WCGArea> areaList = _effectTarget.BelongTeam.BattleMgr.Map.GetArea(target.CenterPos);
        // An empty area list means the position lies in no area, so nothing is claimed.
        for (int i = 0; i < areaList.Count; i++)
        {
            areaList[i].setBelongGroup(_effectTarget.BelongTeam.GroupObj.id);
        }
    }
}
