/// <summary>
/// Tutorial effect that points the battle camera at one of the player's heroes. It first registers
/// a drag operation serial on the camera and locks input. It then finds the hero by the effect's
/// HeroID in the self team's hero manager and sets the camera's world view to that hero's view
/// position. Finally it queues a mono task whose action sends the MOVE_FOCUS_DONE tutorial trigger
/// through WinMsg.
/// </summary>
public class MoveFocusToHero : WCGTutorialEffectDealer {

    public MoveFocusToHero() : base() {
    }

    public override EWCGTutorialEffectType effectType {
        get {
            return EWCGTutorialEffectType.MOVE_FOCUS_TO_HERO;
        }
    }

    private static System.Action revertOpControlAction;
    public override void DealTutorialEffect(
        _AWCGTutorialEffectInfo _effectInfo, 
        WCGPlayerVariableVarInfo _varVariableInfo, 
        long _timeline) {

        WCGTutorialEffectMoveFocusToHero effectInfo = _effectInfo as WCGTutorialEffectMoveFocusToHero;

        WCGSingleton<WCGBattleCameraControl>.instance.addDragOpSerialize();
        WCGSingleton<WCGNewInputListener>.instance.lockInput();

        WCGSingleton<WCGBattleCameraControl>.instance.setViewWorld(
            _AWCGGStageBattle.instance.BattleMgr.SelfTeam.heroMgr.getActorHeroInfo(effectInfo.HeroID).actorLogic.ViewPos);

        GarvaFen.ALMonoTaskMgr.instance.addMonoTask(GarvaFen.ALCommonActionMonoTask.createCommonActionTask(
            () => {
                WinMsg.SendMsg(WinMsgType.CONTROL_TUROTIAL_SETP, new object[] { EWCGTutorialTriggerType.MOVE_FOCUS_DONE });
            }));
    }

}
