/*
 * Returns true when at least one actor near the owner passes the configured single-condition list.
 * The search centres on the owner, or on the actor itself when it has no owner, with a radius of
 * Range plus the owner's LOCK_RANGE property. Each candidate from the area manager is skipped if
 * it cannot be selected, and otherwise must be alive, have the configured relationship to the
 * owner, lie inside the radius and pass the list under the shared variable info and timeline.
 */
using System.Collections.Generic;

public class RangeConditionSOwnerDealer : SingleCondtionDealer {
    public RangeConditionSOwnerDealer() {
    }

    /// <summary>
    /// Gets the type of the condition.
    /// </summary>
    /// <value>The type of the condition.</value>
    public override EWCGSingleConditionType conditionType {
        get {
            return EWCGSingleConditionType.RNG_S_O_COND;
        }
    }

    /// <returns><c>true</c>, if enable was ised, <c>false</c> otherwise.</returns>
    /// <param name="_actor">Actor.</param>
    /// <param name="_condition">Condtion.</param>
    public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condition, WCGEffectVariableInfo _variableInfo, long _timeline) {
        WCGConditionRangeConditionSOwner condition = _condition as WCGConditionRangeConditionSOwner;        
        WCGActorLogic owner = _actor.Owner;
        if (owner == null) {
            owner = _actor;
        }
        int range = condition.Range + DLCommon.toInt(owner.GetProperty(EWCGPropertyType.LOCK_RANGE));
        DLMapPos centerPos = owner.CenterPos;
        List<WCGActorLogic> list = owner.BelongTeam.BattleMgr.areaMgr.popActorList(centerPos, range);
        int count = list.Count;
        // The squared radius is computed once for the distance test; for example, Range 4 plus
        // LOCK_RANGE 1 gives range 5 and 25.
        int num = range * range;
        WCGActorLogic wcgActorLogic = null;
        try {
            for (int i = 0; i < count; i++) {
                wcgActorLogic = list[i];
                if (!wcgActorLogic.CannotSelect()) {
                    if (!wcgActorLogic.IsDeath() && WCGBattleCommon.IsRelationship(owner, wcgActorLogic, condition.RelationType) && WCGBattleCommon.IsInSqrRange(centerPos, wcgActorLogic.CenterPos, range, num) && WCGSingleton<WCGSingleConditionDealerMgr>.instance.IsEnable(condition.ConditionList, wcgActorLogic, _variableInfo, _timeline)) {
                        return true;
                    }
                }
            }
        } finally {
            // The area manager hands out the list, and it goes back to the battle manager's pool
            // here on every path, including the early true.
            owner.BelongTeam.BattleMgr.pushBackActorList(list);
            list = null;
        }
        return false;
    }


    
}
