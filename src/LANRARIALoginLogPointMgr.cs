/// <summary>
/// 登陆打点
/// </summary>
public class LANRARIALoginLogPointMgr
{
    /// <summary>
    /// The instance is created eagerly, so the null check in instance only matters if the field is
    /// ever cleared.
    /// </summary>
    private static LANRARIALoginLogPointMgr _g_instance = new LANRARIALoginLogPointMgr();
    private bool _m_bNeedMainLog;
    private bool _m_bNeedDetailLog;
    protected LANRARIALoginLogPointMgr()
    {
        _m_bNeedMainLog = true;
        _m_bNeedDetailLog = false;
    }

    public static LANRARIALoginLogPointMgr instance
    {
        get
        {
            if (null == _g_instance)
            {
                _g_instance = new LANRARIALoginLogPointMgr();
            }
            return _g_instance;
        }
    }
    public void setNeedMainLog(bool _needMainLog)
    {
        _m_bNeedMainLog = _needMainLog;
    }

    public void setNeedDetailLog(bool _needDetailLog)
    {
        _m_bNeedDetailLog = _needDetailLog;
    }

    public void addMainLog(EWCGMivitoPHPEventIndex _logPoint)
    {
        // Main logs are sent when either flag is on, so turning on detail logging also lets main
        // logs through.
        if (!_m_bNeedMainLog && !_m_bNeedDetailLog)
        {
            return;
        }
        WCGSingleton<WCGSDKMainId004ProtocolMgr>.instance.processAD(WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID.ToString(), _logPoint, string.Empty,true,false);
    }

    public void addDetailLog(EWCGMivitoPHPEventIndex _logPoint)
    {
        // Detail logs depend only on the detail flag; both kinds send the player's UID as a string
        // with the same fixed trailing arguments.
        if (!_m_bNeedDetailLog)
        {
            return;
        }
        WCGSingleton<WCGSDKMainId004ProtocolMgr>.instance.processAD(WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID.ToString(), _logPoint, string.Empty, true, false);
    }
}
