/*
 * Tutorial effect that makes actors of the self camp's shared team carry out a given operation. It
 * collects that team's actors that match the effect's ActorID into a pooled list. An actor
 * qualifies when it passes the effect's single condition and its level has an operation list. For
 * each qualifying actor, each operation whose operationId equals the effect's OperationID is
 * confirmed.
 */
using System.Collections.Generic;

public class PerformShareOperation : WCGTutorialEffectDealer {

    public PerformShareOperation() : base() { }

    public override EWCGTutorialEffectType effectType {
        get { return EWCGTutorialEffectType.PERFORM_SHARD_OPERATION; }
    }

    public override void DealTutorialEffect(
        _AWCGTutorialEffectInfo _effectInfo,
        WCGPlayerVariableVarInfo _varVariableInfo,
        long _timeline) {
        WCGTutorialEffectPerformShareOperation effectInfo = _effectInfo as WCGTutorialEffectPerformShareOperation;

        // The list is borrowed from the battle manager's pool. It is pushed back in the finally
        // block, also when it is null.
        List<WCGActorLogic> actorList = _AWCGGStageBattle.instance.BattleMgr.popNewActorList();
        _AWCGGStageBattle.instance.BattleMgr.GetActorList(
            _AWCGGStageBattle.instance.BattleMgr.SelfTeam.campInfo.ShareTeam,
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
                    // Every qualifying actor is handled, not only the first. Each matching list
                    // entry produces its own ConfimActorOperation call, with false as the last
                    // argument.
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
