/*
 * Tutorial effect that continues a camera drag. It passes the operation button's current Unity
 * position and operation serial, read from the input control, to ChangeMousePos on the battle
 * camera.
 */
using UnityEngine;

public class DragScreen : WCGTutorialEffectDealer {

    public DragScreen() : base() { }

    public override EWCGTutorialEffectType effectType {
        get { return EWCGTutorialEffectType.DRAG_SCREEN; }
    }

    public override void DealTutorialEffect(_AWCGTutorialEffectInfo _effectInfo, WCGPlayerVariableVarInfo _varVariableInfo, long _timeline) {
        WCGSingleton<WCGBattleCameraControl>.instance.ChangeMousePos(
            GarvaFen.ALInputControl.instance.getBtnUnityPos(GarvaFen.EALGUIOpButtonType.OP_BTN),
            GarvaFen.ALInputControl.instance.getOpSerialize(GarvaFen.EALGUIOpButtonType.OP_BTN));
    }

}
