/// <summary>
/// Tutorial effect that enters the dungeon given by the effect's dungeonId directly through the PVE
/// info manager. This class does no lookup or check on the id.
/// </summary>
public class TutorialEffEnterDungeon : WCGTutorialEffectDealer {

    public TutorialEffEnterDungeon() : base() { }

    public override EWCGTutorialEffectType effectType {
        get { return EWCGTutorialEffectType.ENTER_DUNGEON; }
    }

    public override void DealTutorialEffect(
        _AWCGTutorialEffectInfo _effectInfo,
        WCGPlayerVariableVarInfo _varVariableInfo,
        long _timeline) {

        WCGTutorialEffectEnterDungeon effectInfo = _effectInfo as WCGTutorialEffectEnterDungeon;

        WCGSingleton<WCGPVEInfoMgr>.instance.directEnterDungeon(effectInfo.dungeonId);
    }

}
