/*
 * Returns true when any selectable, living actor around the owner has a move type allowed by the
 * MoveType bitmask and the configured relationship to the owner, and lies within Range plus the
 * owner's LOCK_RANGE. The owner falls back to the actor itself. The candidate list is a fresh
 * pooled list from the actor's battle manager, filled by the area manager.
 */
using System.Collections.Generic;

public class RangeOwnerDealer : SingleCondtionDealer {
    public RangeOwnerDealer() {
    }

    public override EWCGSingleConditionType conditionType {
        get {
            return EWCGSingleConditionType.RANGE_O;
        }
    }
        

    public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condtion, WCGEffectVariableInfo _variableInfo, long _timeline) {
        WCGConditionRange_Owner condition = _condtion as WCGConditionRange_Owner;
        WCGActorLogic owner = _actor.Owner;
        if (owner == null) {
            owner = _actor;
        }
        DLMapPos centerPos = owner.CenterPos;
        int range = condition.Range + DLCommon.toInt(owner.GetProperty(EWCGPropertyType.LOCK_RANGE));
        WCGBattleMgr battleMgr = _actor.BelongTeam.BattleMgr;
        List<WCGActorLogic> list = battleMgr.popNewActorList();
        try {
            battleMgr.areaMgr.getActorList(centerPos, range, list);
            int count = list.Count;
            int num = range * range;
            WCGActorLogic wcgActorLogic = null;
            for (int i = 0; i < count; i++) {
                wcgActorLogic = list[i];
                if (!wcgActorLogic.CannotSelect()) {
                    // The move type becomes a single bit; for example, move_type 2 gives mask 4,
                    // which matches only when bit 2 of MoveType is set.
                    int num2 = 1 << (int)wcgActorLogic.ActorRef.move_type;
                    if ((condition.MoveType & num2) != 0 && !wcgActorLogic.IsDeath() && WCGBattleCommon.IsRelationship(owner, wcgActorLogic, condition.RelationType) && WCGBattleCommon.IsInSqrRange(centerPos, wcgActorLogic.CenterPos, range, num)) {
                        return true;
                    }
                }
            }
            return false;
        } finally {
            // The pooled list is returned on both the true and the false path.
            battleMgr.pushBackActorList(list);
        }
    }
}
