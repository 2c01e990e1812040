/// <summary>
/// Shakes the battle camera. When a dungeon reference exists and the stage battle has been entered,
/// it registers a shake controller whose radius is the dungeon's base radius scaled by a rate.
/// </summary>
public class ShakeScreenDealer : EffectDealer
{
    public ShakeScreenDealer()
        : base()
    {

    }

    public override EWCGEffectType effectType
    {
        get
        {
            return EWCGEffectType.SHAKE_SCREEN;
        }
    }

    public override void DealEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, WCGActorLogic _target, WCGActorLogic effectTarget, _AWCGEffectInfo _effectInfo,
		bool _crit, bool _dodge, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep,
		long _timeline)
    {
        WCGEffectShakeScreen t = _effectInfo as WCGEffectShakeScreen;

        //服务端运算不需要管 相机
        if (_battleMgr == null || _battleMgr.DungeonRef == null
            || _AWCGGStageBattle.instance == null || !_AWCGGStageBattle.instance.isEntered)
        {
            return;
        }

        // A base radius of 0 is treated as 1, so, for example, a rate of 2 then gives a radius of
        // 2.
        float fRadis = _battleMgr.DungeonRef.base_shake_radius == 0 ? (1f): (_battleMgr.DungeonRef.base_shake_radius);

        // Duration and fade duration come unchanged from the effect info.
        WCGCameraController.instance.regExtraController(new WCGShakeCameraControl(fRadis * t.RadiusRate, t.Duration, t.FadeDuration));
    }
}
