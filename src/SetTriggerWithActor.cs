/// <summary>
/// Tutorial effect that runs AI triggers for a self-team actor. It takes the first actor in the
/// self team's actor manager that matches the effect's ActorID, and stops if there is none.
/// Otherwise it passes dealTrigger the effect's TriggerObjList, null, that actor, zero and the
/// timeline.
/// </summary>
public class SetTriggerWithActor : WCGTutorialEffectDealer {

    public SetTriggerWithActor() : base() { }

    public override EWCGTutorialEffectType effectType {
        get { return EWCGTutorialEffectType.SET_TRIGGER_WITH_ACTOR; }
    }

    public override void DealTutorialEffect(
        _AWCGTutorialEffectInfo _effectInfo,
        WCGPlayerVariableVarInfo _varVariableInfo,
        long _timeline) {

        WCGTutorialEffectSetTriggerWithActor effectInfo = _effectInfo as WCGTutorialEffectSetTriggerWithActor;

        WCGActorLogic actorLogic = _AWCGGStageBattle.instance.BattleMgr.SelfTeam.ActorMgr.getFirstActor(effectInfo.ActorID);
        if (actorLogic == null) { return; }

        WCGSingleton<WCGAITriggerDealerMgr>.instance.dealTrigger(
            effectInfo.TriggerObjList,
            null,
            actorLogic,
            0,
            _timeline);
    }

}
