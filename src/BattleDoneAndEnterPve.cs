/*
 * Tutorial effect that ends a PVE battle and moves on to the next level. It commits the current
 * level result, using the effect's success flag and the star count held by the battle star
 * manager, and then requests entry into the PVE level given by pveId.
 */
using LitJson;

public class BattleDoneAndEnterPve : WCGTutorialEffectDealer {

    public BattleDoneAndEnterPve() : base() { }

    public override EWCGTutorialEffectType effectType {
        get { return EWCGTutorialEffectType.BATTLE_DONE_ENTER; }
    }

    public override void DealTutorialEffect(
        _AWCGTutorialEffectInfo _effectInfo,
        WCGPlayerVariableVarInfo _varVariableInfo,
        long _timeline) {
        WCGTutorialEffectBattleDoneAndEnterPve effectInfo = _effectInfo as WCGTutorialEffectBattleDoneAndEnterPve;

        WCGSingleton<WCGPVEInfoMgr>.instance.reqCommitLevel(effectInfo.battleSuc, WCGSingleton<BattlePVEStarMgr>.instance.starNum);

        WCGSingleton<WCGPVEInfoMgr>.instance.reqEnterPVELevel(effectInfo.pveId);
    }

}
