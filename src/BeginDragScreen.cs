/// <summary>
/// Tutorial effect that starts a camera drag. It reads the operation button's current Unity
/// position and its operation serial from the input control and passes both to RecordBegin on the
/// battle camera control.
/// </summary>
public class BeginDragScreen : WCGTutorialEffectDealer {

    public BeginDragScreen() : base() { }

    public override EWCGTutorialEffectType effectType {
        get { return EWCGTutorialEffectType.BEGIN_DRAG_SCREEN; }
    }

    public override void DealTutorialEffect(_AWCGTutorialEffectInfo _effectInfo, WCGPlayerVariableVarInfo _varVariableInfo, long _timeline) {
        WCGSingleton<WCGBattleCameraControl>.instance.RecordBegin(
            GarvaFen.ALInputControl.instance.getBtnUnityPos(GarvaFen.EALGUIOpButtonType.OP_BTN),
            GarvaFen.ALInputControl.instance.getOpSerialize(GarvaFen.EALGUIOpButtonType.OP_BTN));
    }
}
