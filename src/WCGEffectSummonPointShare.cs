/// <summary>
/// 在地图点(加偏移)为共享队伍召唤单位. Text as WCGEffectSummonPoint.
/// </summary>
public class WCGEffectSummonPointShare : WCGEffectSummonPoint
{
    public override EWCGEffectType effectType
    {
        get { return EWCGEffectType.SUMMON_POINT_SHARE; }
    }

    public static new WCGEffectSummonPointShare readVariable(string _str)
    {
        // The fields are read exactly as in WCGEffectSummonPoint. Only the effect type differs,
        // and with it the error log prefix.
        return _readSummon(new WCGEffectSummonPointShare(), _str, 1);
    }
}
