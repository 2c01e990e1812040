/*
 * Counts actors around the owner that are selectable, alive, in the configured relationship to the
 * owner and inside the radius, and that pass the two-actor condition list with the original actor
 * as the first party. The count is then tested against CountRange. The owner defaults to the actor
 * itself, and the radius adds the owner's LOCK_RANGE to Range.
 */
using System.Collections.Generic;

/// <summary>
/// 范围内的单位数量 目标双重条件
/// </summary>
public class RangeDualNumberOwnerDealer : SingleCondtionDealer {
    public RangeDualNumberOwnerDealer() {
    }

    public override EWCGSingleConditionType conditionType {
        get {
            return EWCGSingleConditionType.RNG_NUM_D_O_COND;
        }
    }

        

    public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condtion, WCGEffectVariableInfo _variableInfo, long _timeline) {
        WCGConditionRangeDualNumberOwner condition = _condtion as WCGConditionRangeDualNumberOwner;  
        WCGActorLogic owner = _actor.Owner;
        if (owner == null) {
            owner = _actor;
        }
        DLMapPos centerPos = owner.CenterPos;
        int value = 0;
        int range = condition.Range + DLCommon.toInt(owner.GetProperty(EWCGPropertyType.LOCK_RANGE));
        List<WCGActorLogic> list = owner.BelongTeam.BattleMgr.areaMgr.popActorList(centerPos, range);
        try {
            int count = list.Count;
            // Squared radius for the distance test; for example, Range 3 plus LOCK_RANGE 2 gives
            // range 5 and 25.
            int num = range * range;
            WCGActorLogic wcgActorLogic = null;
            for (int i = 0; i < count; i++) {
                wcgActorLogic = list[i];
                if (!wcgActorLogic.CannotSelect()) {
                    if (!wcgActorLogic.IsDeath() && WCGBattleCommon.IsRelationship(owner, wcgActorLogic, condition.RelationType) && WCGBattleCommon.IsInSqrRange(centerPos, wcgActorLogic.CenterPos, range, num) && WCGSingleton<WCGBothConditionDealerMgr>.instance.IsEnable(_actor, wcgActorLogic, condition.CondtionList, _timeline)) {
                        value++;
                        // An accepted partial count returns true at once, and the finally still
                        // returns the pooled list.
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
