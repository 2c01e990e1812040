/// <summary>
/// Tutorial effect that shows or hides a battle window. It passes the effect's WndType and Show
/// flag straight to the battle manager's setWndState.
/// </summary>
public class chgWndViewShowWithType : WCGTutorialEffectDealer {

    public chgWndViewShowWithType() : base() { }

    public override EWCGTutorialEffectType effectType {
        get { return EWCGTutorialEffectType.CHG_UI_EXPLICIT; }
    }

    public override void DealTutorialEffect(
        _AWCGTutorialEffectInfo _effectInfo, WCGPlayerVariableVarInfo _varVariableInfo, long _timeline) {
        WCGTutorialEffectChgWndViewWithType effectInfo = _effectInfo as WCGTutorialEffectChgWndViewWithType;

        _AWCGGStageBattle.instance.BattleMgr.setWndState(effectInfo.WndType, effectInfo.Show);
    }
}
