/// <summary>
/// Records one actor's effect on another actor at a timeline value, keeping both units and the
/// effect's serialize info by reference. GetLog joins the caster's id and sid, the target's id and
/// sid, then the info's target_type, effect_type and effect_info_str into one line. The static
/// AddLog returns when showDebug is off.
/// </summary>
public class EffectLog : BattleLog
{
    private WCGActorLogic _m_sCaster;
    private WCGActorLogic _m_sTarget;
    private WCGEffectSerializeInfo _m_sEffectInfo;

    public EffectLog(long _timeline, WCGActorLogic _caster,
        WCGActorLogic _target,
        WCGEffectSerializeInfo _effectInfo) :
        base(_timeline)
    {
        _m_sEffectInfo = _effectInfo;
        _m_sCaster = _caster;
        _m_sTarget = _target;
    }

    public static void AddLog(long _timeline, WCGActorLogic _caster,
        WCGActorLogic _target,
        WCGEffectSerializeInfo _effectInfo)
    {
        if (
            !WCGSingleton<WCGGame>
                 .instance
                 .mainCamera
                 .wcgGameSetting
                 .showDebug)
            return;
    }

    public override string GetLog()
    {
        return string.Format(
            "单位id:{0},sid:{1} 对 单位id:{2},sid:{3} 目标 {4} 释放效果:{5}  信息:{6}",
            _m_sCaster.ActorRef.id, _m_sCaster.Sid, _m_sTarget.ActorRef.id,
            _m_sTarget.Sid, _m_sEffectInfo.target_type,
            _m_sEffectInfo.effect_type,
            _m_sEffectInfo.effect_info_str);
    }
}
