/*
 * Tutorial effect that moves the battle camera onto a self-team actor's operation grid. It borrows
 * a pooled list and fills it with the self team's actors that match the effect's ActorID. It then
 * scans for the first actor that passes the effect's single condition. For that actor it registers
 * a drag serial, locks input and centres the view on the actor's operation grid screen position.
 */
using System.Collections.Generic;

public class MoveFocusToOperation : WCGTutorialEffectDealer {

    public MoveFocusToOperation() : base() {
    }

    public override EWCGTutorialEffectType effectType {
        get { return EWCGTutorialEffectType.MOVE_FOCUS_TO_OPERATION_BAR; }
    }
    
    private static System.Action revert;
    public override void DealTutorialEffect(
        _AWCGTutorialEffectInfo _effectInfo, 
        WCGPlayerVariableVarInfo _varVariableInfo, 
        long _timeline) {
        WCGTutorialEffectMoveFocusToOperationBar effectInfo = _effectInfo as WCGTutorialEffectMoveFocusToOperationBar;

        // The list comes from the battle manager's pool. The finally block pushes it back on every
        // exit path, including the early null return.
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

                if (WCGSingleton<WCGSingleConditionDealerMgr>.instance.IsEnable(effectInfo.SingleCondition, actorLogic, null, _timeline)) {
                    //实在是郁闷了，只能这样做了！
                    WCGSingleton<WCGBattleCameraControl>.instance.addDragOpSerialize();
                    WCGSingleton<WCGNewInputListener>.instance.lockInput();

                    WCGSingleton<WCGBattleCameraControl>.instance.setViewWordldByUiPos(actorLogic.ActorView.operationGridScreenPos());

                    // Only the first matching actor moves the camera; any later matches are
                    // ignored.
                    break;
                }
            }

        } finally {
            _AWCGGStageBattle.instance.BattleMgr.pushBackActorList(actorList);
            actorList = null;

            // This trigger is queued in the finally block, so MOVE_FOCUS_DONE is sent even when no
            // actor matched or the list was null.
            GarvaFen.ALMonoTaskMgr.instance.addMonoTask(GarvaFen.ALCommonActionMonoTask.createCommonActionTask(
                () => {
                    WinMsg.SendMsg(WinMsgType.CONTROL_TUROTIAL_SETP, new object[] { EWCGTutorialTriggerType.MOVE_FOCUS_DONE });
                }));
        }
    }

}
