/*
 * Counts actors near the owner that are selectable, alive, in the configured relationship to the
 * owner, inside the radius and passing the single-condition list, then tests the count against
 * CountRange. The owner falls back to the actor itself, and the radius is Range plus the owner's
 * LOCK_RANGE.
 */
using System.Collections.Generic;

/// <summary>
/// 范围内单位数
/// </summary>
public class RangeNumberSOwnerDealer : SingleCondtionDealer {
    public RangeNumberSOwnerDealer() {
    }

    public override EWCGSingleConditionType conditionType {
        get {
            return EWCGSingleConditionType.RNG_NUM_S_O_COND;
        }
    }

    
    public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condition, WCGEffectVariableInfo _variableInfo, long _timeline) {
        WCGConditionRangeNumberSOwner condition = _condition as WCGConditionRangeNumberSOwner;
        WCGActorLogic owner = _actor.Owner;
        if (owner == null) {
            owner = _actor;
        }
        DLMapPos centerPos = owner.CenterPos;
        int value = 0;
        int range = condition.Range + DLCommon.toInt(owner.GetProperty(EWCGPropertyType.LOCK_RANGE));
        // The pooled list from the area manager must go back through pushBackActorList, which the
        // finally does even after an early return.
        List<WCGActorLogic> list = owner.BelongTeam.BattleMgr.areaMgr.popActorList(centerPos, range);
        try {
            int count = list.Count;
            int num = range * range;
            WCGActorLogic wcgActorLogic = null;
            for (int i = 0; i < count; i++) {
                wcgActorLogic = list[i];
                if (!wcgActorLogic.CannotSelect()) {
                    if (!wcgActorLogic.IsDeath() && WCGBattleCommon.IsRelationship(owner, wcgActorLogic, condition.RelationType) && WCGBattleCommon.IsInSqrRange(centerPos, wcgActorLogic.CenterPos, range, num) && WCGSingleton<WCGSingleConditionDealerMgr>.instance.IsEnable(condition.ConditionList, wcgActorLogic, _variableInfo, _timeline)) {
                        value++;
                        // As soon as preJudgeAddRes accepts the running count the scan ends with
                        // true. Otherwise the full count goes to inRange, so a count of zero still
                        // reaches it.
                        if (condition.CountRange.preJudgeAddRes(value)) {
                            return true;
                        }
                    }
                }
            }
        } finally {
            owner.BelongTeam.BattleMgr.pushBackActorList(list);
            list = null;
        }
        return condition.CountRange.inRange(value);
    }
}
