/// <summary>
/// 在坐标为共享队伍召唤单位. Text as WCGEffectSummon.
/// </summary>
public class WCGEffectSummonShare : WCGEffectSummon
{
    public override EWCGEffectType effectType
    {
        get { return EWCGEffectType.SUMMON_SHARE; }
    }

    public static new WCGEffectSummonShare readVariable(string _str)
    {
        // A lead count of 0 keeps WCGEffectSummon's layout. The overridden effect type also names
        // the log prefix, SUMMON_SHARE.
        return _readSummon(new WCGEffectSummonShare(), _str, 0);
    }
}
