/// <summary>
/// Tutorial effect that finishes a camera drag by calling onDragEnd on the battle camera control.
/// It reads nothing from its effect info.
/// </summary>
public class DragScreenEnd : WCGTutorialEffectDealer {

    public DragScreenEnd() : base() { }

    public override EWCGTutorialEffectType effectType {
        get { return EWCGTutorialEffectType.DEAG_SCREEN_END; }
    }

    public override void DealTutorialEffect(_AWCGTutorialEffectInfo _effectInfo, WCGPlayerVariableVarInfo _varVariableInfo, long _timeline) {
        WCGSingleton<WCGBattleCameraControl>.instance.onDragEnd();
    }
}
