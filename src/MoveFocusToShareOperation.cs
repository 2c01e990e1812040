/*
 * Tutorial effect that moves the battle camera onto the operation grid of an actor from the shared
 * team of the self team's camp. It fills a pooled list with that team's actors that match the
 * effect's ActorID. It then picks the first actor that passes the effect's single condition. For
 * that actor it registers a drag serial, locks input and centres the view on the actor's operation
 * grid screen position.
 */
using System.Collections.Generic;

public class MoveFocusToShareOperation : WCGTutorialEffectDealer {

    public MoveFocusToShareOperation() : base() {

    }

    public override EWCGTutorialEffectType effectType {
        get { return EWCGTutorialEffectType.MOVE_FOCUS_TO_SHARE_OPERATION_BAR; }
    }


    private static System.Action revert;
    public override void DealTutorialEffect(
        _AWCGTutorialEffectInfo _effectInfo,
        WCGPlayerVariableVarInfo _varVariableInfo,
        long _timeline) {
        WCGTutorialEffectMoveFocusToShareOperationBar effectInfo = _effectInfo as WCGTutorialEffectMoveFocusToShareOperationBar;

        // The list is borrowed from the battle manager's pool. The finally block pushes it back on
        // every path, including the null return.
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

                if (WCGSingleton<WCGSingleConditionDealerMgr>.instance.IsEnable(effectInfo.SingleCondition, actorLogic, null, _timeline)) {
                    // If an actor has no view object, the operation grid screen position comes
                    // from the logic object itself; otherwise the view supplies it. Both branches
                    // register the drag serial and lock input before moving the view, and both
                    // stop the scan at this actor.
                    if (actorLogic.ActorView == null) {
                        //实在是郁闷了，只能这样做了！
                        WCGSingleton<WCGBattleCameraControl>.instance.addDragOpSerialize();
                        WCGSingleton<WCGNewInputListener>.instance.lockInput();

                        WCGSingleton<WCGBattleCameraControl>.instance.setViewWordldByUiPos(actorLogic.operationGridScreenPos());

                    } else {
                        //实在是郁闷了，只能这样做了！
                        WCGSingleton<WCGBattleCameraControl>.instance.addDragOpSerialize();
                        WCGSingleton<WCGNewInputListener>.instance.lockInput();

                        WCGSingleton<WCGBattleCameraControl>.instance.setViewWordldByUiPos(actorLogic.ActorView.operationGridScreenPos());
                    }
                    break;
                }
            }

        } finally {
            _AWCGGStageBattle.instance.BattleMgr.pushBackActorList(actorList);
            actorList = null;

            // This is queued in the finally block, so the MOVE_FOCUS_DONE trigger is sent whether
            // or not any actor matched.
            GarvaFen.ALMonoTaskMgr.instance.addMonoTask(GarvaFen.ALCommonActionMonoTask.createCommonActionTask(
                () => {
                    WinMsg.SendMsg(WinMsgType.CONTROL_TUROTIAL_SETP, new object[] { EWCGTutorialTriggerType.MOVE_FOCUS_DONE });
                }));
        }
    }

}
