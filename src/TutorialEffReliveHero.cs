/*
 * Tutorial effect that revives a hero at once. It finds the battle team by the effect's GroupID
 * and takes that team's hero info for HeroID. It then passes both to ReliveHeroNow on the battle
 * interaction manager.
 */
using LitJson;

/// <summary>
/// 复活英雄的教程效果
/// </summary>
public class TutorialEffReliveHero : WCGTutorialEffectDealer {

    public TutorialEffReliveHero() : base() { }

    public override EWCGTutorialEffectType effectType {
        get { return EWCGTutorialEffectType.RELIVE_HERO; }
    }

    public override void DealTutorialEffect(
        _AWCGTutorialEffectInfo _effectInfo,
        WCGPlayerVariableVarInfo _varVariableInfo,
        long _timeline) {

        WCGTutorialEffectReliveHero effectInfo = _effectInfo as WCGTutorialEffectReliveHero;

        WCGBattleTeam battleTeam = _AWCGGStageBattle.instance.BattleMgr.GetTeam(effectInfo.GroupID);
        // An unknown group ends the effect without any revive.
        if (battleTeam == null) { return; }

        WCGSingleton<WCGBattleInteract>.instance.ReliveHeroNow(battleTeam.heroMgr.getActorHeroInfo(effectInfo.HeroID), battleTeam);
    }

}
