/// <summary>
/// 显示战场提示 to the local team when it stands in the relation to the actor's team. Text: relation:assetPath:objName(:content).
/// </summary>
public class WCGAITriggerShowNotice : _AWCGBasicAITrigger
{
    private WCGBattleNoticeShowInfo _m_nShowInfo;

    public int RelationType { get { return _m_nShowInfo.RelationType; } }
    public WCGBattleSpecialNoticeInfo NoticeInfo { get { return _m_nShowInfo.NoticeInfo; } }
    public string Content { get { return _m_nShowInfo.Content; } }

    public override EWCGAITriggerType triggerType
    {
        get { return EWCGAITriggerType.SHOW_NOTICE; }
    }

    public static WCGAITriggerShowNotice read(string _str)
    {
        return _read(new WCGAITriggerShowNotice(), _str);
    }

    // Bad text is logged and gives null.
    protected static T _read<T>(T t_info, string _str) where T : WCGAITriggerShowNotice
    {
        t_info._m_nShowInfo = WCGBattleNoticeShowInfo.read(_str, "ai 触发配置错误 - " + t_info.triggerType);
        return null == t_info._m_nShowInfo ? null : t_info;
    }
}
