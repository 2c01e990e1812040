/*
 * Tutorial effect that sets the battle camera scale. It passes the Scale value from the effect
 * info straight to setCameraScale, with no range check or conversion here.
 */
using UnityEngine;

public class SetScaleCamera : WCGTutorialEffectDealer {

    public SetScaleCamera() : base() { }

    public override EWCGTutorialEffectType effectType {
        get { return EWCGTutorialEffectType.SCALE_CAMERA; }
    }

    public override void DealTutorialEffect(_AWCGTutorialEffectInfo _effectInfo, WCGPlayerVariableVarInfo _varVariableInfo, long _timeline) {
        WCGTutorialEffectSetScaleCamera effectInfo = _effectInfo as WCGTutorialEffectSetScaleCamera;

        WCGSingleton<WCGBattleCameraControl>.instance.setCameraScale(effectInfo.Scale);
    }
}
