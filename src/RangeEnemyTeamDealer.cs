/*
 * Decides whether mutually hostile teams are present around the actor. It collects the distinct
 * teams of living, selectable actors within Range plus the actor's LOCK_RANGE that match the
 * enemy-friend relation to the actor. It then looks for any pair among those teams with
 * relationship code 8. A nonzero EnableValue asks for such a pair to exist, and zero asks for
 * there to be none.
 */
using System.Collections.Generic;

/// <summary>
/// 范围内存在相互敌对的队伍
/// </summary>
public class RangeEnemyTeamDealer : SingleCondtionDealer {
    public RangeEnemyTeamDealer() {
    }

    public override EWCGSingleConditionType conditionType {
        get {
            return EWCGSingleConditionType.RNG_FT;
        }
    }

    public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condition, WCGEffectVariableInfo _variableInfo, long _timeline) {
        WCGConditionRangeFighting condition = _condition as WCGConditionRangeFighting;
        List<WCGBattleTeam> list = new List<WCGBattleTeam>();
        int num = condition.Range + DLCommon.toInt(_actor.GetProperty(EWCGPropertyType.LOCK_RANGE));
        List<WCGActorLogic> list2 = _actor.BelongTeam.BattleMgr.areaMgr.popActorList(_actor.CenterPos, num);
        try {
            int count = list2.Count;
            int num2 = num * num;
            DLMapPos centerPos = _actor.CenterPos;
            WCGActorLogic wcgActorLogic = null;
            for (int i = 0; i < count; i++) {
                wcgActorLogic = list2[i];
                if (!wcgActorLogic.CannotSelect()) {
                    // The Contains check keeps each team in the list once, so the pair scan below
                    // compares distinct teams.
                    if (!list.Contains(wcgActorLogic.BelongTeam)) {
                        if (!wcgActorLogic.IsDeath() && WCGBattleCommon.IsRelationship(_actor, wcgActorLogic, WCGResCommon.WCG_C_RELATION_ENEMY_FRIEND) && WCGBattleCommon.IsInSqrRange(centerPos, wcgActorLogic.CenterPos, num, num2)) {
                            list.Add(wcgActorLogic.BelongTeam);
                        }
                    }
                }
            }
        } finally {
            _actor.BelongTeam.BattleMgr.pushBackActorList(list2);
            list2 = null;
        }
        // With fewer than two teams no pair can exist, so the answer is the no-pair result.
        if (list.Count < 2) {
            return condition.EnableValue == 0;
        }
        for (int i = 0; i < list.Count; i++) {
            for (int j = i+1; j < list.Count; j++) {
                if (WCGBattleCommon.IsRelationship(list[i], list[j], 8)) {
                    return condition.EnableValue != 0;
                }
            }
        }
        return condition.EnableValue == 0;
    }
}
