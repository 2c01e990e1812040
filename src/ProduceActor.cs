/// <summary>
/// Tutorial effect that adds actors to the player's own team. It looks up the actor reference by
/// the effect's ActorID in the reference core manager and returns quietly if there is none.
/// Otherwise it passes AddProduceActor the reference, the level info for ActorLevel, the self team
/// and the effect's Count.
/// </summary>
public class ProduceActor : WCGTutorialEffectDealer {

    public ProduceActor() : base() { }

    public override EWCGTutorialEffectType effectType {
        get { return EWCGTutorialEffectType.PRODUCE_ACTOR; }
    }

    public override void DealTutorialEffect(
        _AWCGTutorialEffectInfo _effectInfo,
        WCGPlayerVariableVarInfo _varVariableInfo,
        long _timeline) {

        WCGTutorialEffectProduceActor effectInfo = _effectInfo as WCGTutorialEffectProduceActor;

        WCGActorRefObj actorRefObj = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(effectInfo.ActorID);
        if (actorRefObj == null) { return; }

        WCGSingleton<WCGBattleInteract>.instance.AddProduceActor(
            actorRefObj,
            actorRefObj.GetLevelInfo(effectInfo.ActorLevel),
            _AWCGGStageBattle.instance.BattleMgr.SelfTeam,
            effectInfo.Count);
    }

}
