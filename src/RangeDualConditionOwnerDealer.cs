/*
 * Returns true when some selectable, living actor in range of the owner has the configured
 * relationship to the owner and passes a two-actor condition list. The owner falls back to the
 * actor itself when there is none, and the radius is Range plus the owner's LOCK_RANGE. The
 * two-actor check receives the original actor, not the owner, as the first party and the candidate
 * as the second, and it is given no variable info.
 */
using System.Collections.Generic;

/// <summary>
/// 表示没有死亡单位，并且符合双条件的
/// </summary>
public class RangeDualConditionOwnerDealer : SingleCondtionDealer {
    public RangeDualConditionOwnerDealer() {
    }

    /// <summary>
    /// Gets the type of the condition.
    /// </summary>
    /// <value>The type of the condition.</value>
    public override EWCGSingleConditionType conditionType {
        get {
            return EWCGSingleConditionType.RNG_D_O_COND;
        }
    }

    /// <returns><c>true</c>, if enable was ised, <c>false</c> otherwise.</returns>
    /// <param name="_actor">Actor.</param>
    /// <param name="_condtion">Condtion.</param>
    public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condtion, WCGEffectVariableInfo _variableInfo, long _timeline) {
        WCGConditionRangeDualConditionOwner condition = _condtion as  WCGConditionRangeDualConditionOwner;        
        WCGActorLogic owner = _actor.Owner;
        if (owner == null) {
            owner = _actor;
        }
        int range = condition.Range + DLCommon.toInt(owner.GetProperty(EWCGPropertyType.LOCK_RANGE));
        DLMapPos centerPos = owner.CenterPos;
        List<WCGActorLogic> list = owner.BelongTeam.BattleMgr.areaMgr.popActorList(centerPos, range);
        int count = list.Count;
        // Squared radius for the distance test; for example, range 6 gives 36.
        int num = range * range;
        WCGActorLogic wcgActorLogic = null;
        try {
            for (int i = 0; i < count; i++) {
                wcgActorLogic = list[i];
                if (!wcgActorLogic.CannotSelect()) {
                    if (!wcgActorLogic.IsDeath() && WCGBattleCommon.IsRelationship(owner, wcgActorLogic, condition.RelationType) && WCGBattleCommon.IsInSqrRange(centerPos, wcgActorLogic.CenterPos, range, num) && WCGSingleton<WCGBothConditionDealerMgr>.instance.IsEnable(_actor, wcgActorLogic, condition.ConditionList, _timeline)) {
                        return true;
                    }
                }
            }
            // A return inside try still runs finally, so the pooled list is handed back whether a
            // match was found or not.
            return false;
        } finally {
            owner.BelongTeam.BattleMgr.pushBackActorList(list);
            list = null;
        }
    }
}
