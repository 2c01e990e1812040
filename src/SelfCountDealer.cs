/*
 * Counts living actors reached through the self-ally relation whose actor_type equals the
 * configured ActorType and which pass the condition list, then tests the count against CountRange.
 * It returns true early once preJudgeAddRes accepts a partial count.
 */
using System.Collections.Generic;

/// <summary>
/// 自己队伍场上中符合条件的个数
/// </summary>
public class SelfCountDealer : SingleCondtionDealer {
    public SelfCountDealer() {
    }

    public override EWCGSingleConditionType conditionType {
        get {
            return EWCGSingleConditionType.SELF_CNT;
        }
    }

    public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condition, WCGEffectVariableInfo _variableInfo, long _timeline) {
        WCGConditionSelfCount condition = _condition as WCGConditionSelfCount;
        List<WCGActorLogic> list = _actor.BelongTeam.BattleMgr.popNewActorList();
        _actor.BelongTeam.BattleMgr.GetActorList(_actor, _actor, WCGResCommon.WCG_C_RELATION_SELF_ALLY, list);
        int num = 0;
        try {
            int count = list.Count;
            WCGActorLogic wcgActorLogic = null;
            for (int i = 0; i < count; i++) {
                wcgActorLogic = list[i];
                if (wcgActorLogic.ActorRef.actor_type == condition.ActorType && !wcgActorLogic.IsDeath() && WCGSingleton<WCGSingleConditionDealerMgr>.instance.IsEnable(condition.ConditionList, wcgActorLogic, _variableInfo, _timeline)) {
                    num++;
                    if (condition.CountRange.preJudgeAddRes(num)) {
                        return true;
                    }
                }
            }
        } finally {
            // The pooled list goes back to the battle manager on every exit from the loop,
            // including the early true.
            _actor.BelongTeam.BattleMgr.pushBackActorList(list);
            list = null;
        }
        // With no matches num stays 0, so the result depends on whether CountRange accepts zero.
        return condition.CountRange.inRange(num);
    }
}
