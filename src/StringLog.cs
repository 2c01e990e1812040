/// <summary>
/// Holds a ready-made string with its timeline value and returns it unchanged from GetLog; the
/// static AddLog returns when showDebug is off.
/// </summary>
public class StringLog : BattleLog
{
    private string _m_sLog;

    public StringLog(long _timeline, string _log) : base(_timeline)
    {
        _m_sLog = _log;
    }

    public static void AddLog(long _timeline, string _log)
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
        return _m_sLog;
    }
}
