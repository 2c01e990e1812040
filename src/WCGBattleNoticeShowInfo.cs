using System;
using UnityEngine;

/// <summary>
/// 显示战场提示 as AI triggers and effects give it: the notice window, its text, and the relation a
/// team must stand in to the local team for it to be shown. Text: relation:assetPath:objName(:content).
/// </summary>
public class WCGBattleNoticeShowInfo
{
    private int _m_iRelationType;
    private WCGBattleSpecialNoticeInfo _m_nNoticeInfo;
    private string _m_sContent = string.Empty;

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

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged (after _errHead, which names the trigger or effect) and
    /// gives null.
    /// </summary>
    public static WCGBattleNoticeShowInfo read(string _str, string _errHead)
    {
        WCGBattleNoticeShowInfo t_info = new WCGBattleNoticeShowInfo();
        string[] t_strArr = _str.Split(new char[] { ':' }, 4);
        if (t_strArr.Length < 3)
        {
            Debug.LogError(_errHead + " example: enum:RelationType:assetPath:objName(:Content) Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_iRelationType = WCGResCommon.readRelationBitValue(t_strArr[0]);
            // "assetPath:objName" of the notice window.
            t_info._m_nNoticeInfo = new WCGBattleSpecialNoticeInfo();
            t_info._m_nNoticeInfo.readIndex(t_strArr[1] + ":" + t_strArr[2]);
            if (t_strArr.Length > 3)
            {
                t_info._m_sContent = t_strArr[3];
            }
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError(_errHead + " example: enum:RelationType:assetPath:objName(:Content) Error Str: " + _str);
            return null;
        }
    }
}
