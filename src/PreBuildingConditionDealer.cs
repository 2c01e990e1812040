/*
 * Counts allies reached through the self-ally relation whose ActorRef id equals the actor level's
 * condition_actor, whose level equals the actor's, that are alive and that pass the condition
 * list. That count is then tested against CountRange.
 */
using System.Collections.Generic;

public class PreBuildingConditionDealer : SingleCondtionDealer {
    public PreBuildingConditionDealer() {
    }

    public override EWCGSingleConditionType conditionType {
        get {
            return EWCGSingleConditionType.PRE_BUILD_CND;
        }
    }

    public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condition, WCGEffectVariableInfo _variableInfo, long _timeline) {
        WCGConditionPreBuildingCondition condition = _condition as WCGConditionPreBuildingCondition;
        // The list is borrowed from the battle manager's pool, so the finally block hands it back
        // on every exit, including the early true.
        List<WCGActorLogic> list = _actor.BelongTeam.BattleMgr.popNewActorList();
        int num = 0;
        try {
            _actor.BelongTeam.BattleMgr.GetActorList(_actor, _actor, WCGResCommon.WCG_C_RELATION_SELF_ALLY, list);
            WCGActorLogic wcgActorLogic = null;
            for (int i = 0; i < list.Count; i++) {
                wcgActorLogic = list[i];
                if (wcgActorLogic.ActorRef.id == _actor.ActorLevel.condition_actor && wcgActorLogic.level == _actor.level && !wcgActorLogic.IsDeath() && WCGSingleton<WCGSingleConditionDealerMgr>.instance.IsEnable(condition.ConditionList, wcgActorLogic, _variableInfo, _timeline)) {
                    num++;
                    // When preJudgeAddRes accepts the running count, the scan stops with true;
                    // otherwise the final count, possibly zero, goes to inRange below.
                    if (condition.CountRange.preJudgeAddRes(num)) {
                        return true;
                    }
                }
            }
        } finally {
            _actor.BelongTeam.BattleMgr.pushBackActorList(list);
            list = null;
        }
        return condition.CountRange.inRange(num);
    }
}
