/// <summary>
/// 显示战场提示 to the local team when it stands in the relation to the target's team. Text: relation:assetPath:objName(:content).
/// </summary>
public class WCGEffectShowNotice : _AWCGEffectInfo
{
    private WCGBattleNoticeShowInfo _m_nShowInfo;

    public int RelationType { get { return _m_nShowInfo.RelationType; } }
    public WCGBattleSpecialNoticeInfo NoticeInfo { get { return _m_nShowInfo.NoticeInfo; } }
    public string Content { get { return _m_nShowInfo.Content; } }

    public override EWCGEffectType effectType
    {
        get { return EWCGEffectType.SHOW_NOTICE; }
    }

    public static WCGEffectShowNotice readVariable(string _str)
    {
        return _read(new WCGEffectShowNotice(), _str);
    }

    // Bad text is logged and gives null.
    protected static T _read<T>(T t_info, string _str) where T : WCGEffectShowNotice
    {
        t_info._m_nShowInfo = WCGBattleNoticeShowInfo.read(_str, "效果配置错误 - " + t_info.effectType);
        return null == t_info._m_nShowInfo ? null : t_info;
    }
}
