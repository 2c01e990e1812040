/// <summary>
/// Has the same shape as the actor-to-actor effect entry, but the target is a map position. GetLog
/// prints the caster's id and sid, the position's x and z, then effect_type and effect_info_str.
/// </summary>
public class PosEffectLog : BattleLog
{
    private WCGActorLogic _m_sCaster;
    /// <summary>
    /// Only x and z are printed, so any other component of the position is left out of the text.
    /// </summary>
    private DLMapPos _m_vTargetPos;
    private WCGPosEffectSerializeInfo _m_sEffectInfo;

    public PosEffectLog(long _timeline, WCGActorLogic _caster,
        DLMapPos _targetPos,
        WCGPosEffectSerializeInfo _effectInfo) :
        base(_timeline)
    {
        _m_sEffectInfo = _effectInfo;
        _m_sCaster = _caster;
        _m_vTargetPos = _targetPos;
    }

    public static void AddLog(long _timeline, WCGActorLogic _caster,
        DLMapPos
            _targetPos,
        WCGPosEffectSerializeInfo _effectInfo)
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
            "单位id:{0},sid:{1} 对 位置:{2}-{3}, 释放效果:{4}  信息:{5}",
            _m_sCaster.ActorRef.id, _m_sCaster.Sid, _m_vTargetPos.x,
            _m_vTargetPos.z,
            _m_sEffectInfo.effect_type, _m_sEffectInfo.effect_info_str);
    }
}
