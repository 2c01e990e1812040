using System;
using UnityEngine;

/// <summary>
/// 显示战场提示 to the local team when it stands in the relation to the actor's team. Text: relation:assetPath:objName(:content).
/// </summary>
public class WCGAITriggerShowNotice : _AWCGBasicAITrigger
{
    private int _m_iRelationType;
    private WCGBattleSpecialNoticeInfo _m_nNoticeInfo;
    private string _m_sContent = string.Empty;

    public WCGAITriggerShowNotice()
    {
    }

    public int RelationType
    {
        get { return _m_iRelationType; }
    }

    public WCGBattleSpecialNoticeInfo NoticeInfo
    {
        get { return _m_nNoticeInfo; }
    }

    public string Content
    {
        get { return _m_sContent; }
    }

    public override EWCGAITriggerType triggerType
    {
        get { return EWCGAITriggerType.SHOW_NOTICE; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGAITriggerShowNotice read(string _str)
    {
        WCGAITriggerShowNotice t_info = new WCGAITriggerShowNotice();
        string[] t_strArr = _str.Split(new char[] { ':' }, 4);
        if (t_strArr.Length < 3)
        {
            Debug.LogError("ai 触发配置错误 - SHOW_NOTICE example: enum:RelationType:assetPath:objName(:Content) Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_iRelationType = WCGResCommon.readRelationBitValue(t_strArr[0]);
            t_info._m_nNoticeInfo = _readNotice(t_strArr[1], t_strArr[2]);
            if (t_strArr.Length > 3)
            {
                t_info._m_sContent = t_strArr[3];
            }
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("ai 触发配置错误 - SHOW_NOTICE example: enum:RelationType:assetPath:objName(:Content) Error Str: " + _str);
            return null;
        }
    }

    // "assetPath:objName" of the notice window.
    private static WCGBattleSpecialNoticeInfo _readNotice(string _assetPath, string _objName)
    {
        WCGBattleSpecialNoticeInfo info = new WCGBattleSpecialNoticeInfo();
        info.readIndex(_assetPath + ":" + _objName);
        return info;
    }
}
