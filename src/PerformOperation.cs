/*
 * Tutorial effect that makes self-team actors carry out a given operation. It fills a pooled list
 * with the self team's actors that match the effect's ActorID. An actor qualifies when it passes
 * the effect's single condition and its level has an operation list. For each qualifying actor,
 * every operation entry whose operationId equals the effect's OperationID is confirmed through the
 * battle interaction manager.
 */
using System.Collections.Generic;

public class PerformOperation : WCGTutorialEffectDealer {

    public PerformOperation() : base() { }

    public override EWCGTutorialEffectType effectType {
        get { return EWCGTutorialEffectType.PERFORM_OPERATION; }
    }

    public override void DealTutorialEffect(
        _AWCGTutorialEffectInfo _effectInfo,
        WCGPlayerVariableVarInfo _varVariableInfo,
        long _timeline) {
        WCGTutorialEffectPerformOperation effectInfo = _effectInfo as WCGTutorialEffectPerformOperation;
        
        // The list is pooled, and the finally block pushes it back to the battle manager on every
        // exit path.
        List<WCGActorLogic> actorList = _AWCGGStageBattle.instance.BattleMgr.popNewActorList();
        _AWCGGStageBattle.instance.BattleMgr.GetActorList(
            _AWCGGStageBattle.instance.BattleMgr.SelfTeam,
            effectInfo.ActorID,
            actorList);
        try {
            if (actorList == null) { return; }

            WCGActorLogic actorLogic = null;
            for (int index = 0; index < actorList.Count; index++) {
                actorLogic = actorList[index];
                if (actorLogic == null) { continue; }

                if (WCGSingleton<WCGSingleConditionDealerMgr>.instance.IsEnable(effectInfo.SingleCondition, actorLogic, null, _timeline) && 
                    actorLogic != null && 
                    actorLogic.ActorLevel != null && 
                    actorLogic.ActorLevel.operation_list != null) {
                    // This loop does not stop at the first match, unlike the focus effects. Every
                    // qualifying actor is handled, and each matching entry gets its own confirm
                    // call. For example, two entries with the same id in operation_list lead to
                    // two confirms.
                    for (int whichOperation = 0; whichOperation < actorLogic.ActorLevel.operation_list.Count; whichOperation++) {
                        if (actorLogic.ActorLevel.operation_list[whichOperation].operationId == effectInfo.OperationID) {
                            WCGSingleton<WCGBattleInteract>.instance.ConfimActorOperation(actorLogic, actorLogic.ActorLevel.operation_list[whichOperation], false);
                        }
                    }
                }
            }
        } finally {
            _AWCGGStageBattle.instance.BattleMgr.pushBackActorList(actorList);
            actorList = null;
        }

    }

}
