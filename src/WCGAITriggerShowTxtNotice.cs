/*
 * Keeps three language keys, one per relation to the local team, and up to two arguments, all
 * taken by read as raw text. No field is checked or converted, so read logs and returns null only
 * when there are fewer than three fields.
 */
using System;
using UnityEngine;

/// <summary>
/// 按与本地队伍的关系显示文字提示(语言key, 可带参数). Text: allyTxt:friendTxt:enemyTxt(:arg1:arg2), an empty text shows nothing.
/// </summary>
public class WCGAITriggerShowTxtNotice : _AWCGBasicAITrigger
{
    private string _m_sAllyTxt;
    private string _m_sFirendTxt;
    private string _m_sEnemyTxt;
    private string _m_sArg1;
    private string _m_sArg2;

    public WCGAITriggerShowTxtNotice()
    {
    }

    public string allyTxt
    {
        get { return _m_sAllyTxt; }
    }

    public string firendTxt
    {
        get { return _m_sFirendTxt; }
    }

    public string enemyTxt
    {
        get { return _m_sEnemyTxt; }
    }

    public string arg1
    {
        get { return _m_sArg1; }
    }

    public string arg2
    {
        get { return _m_sArg2; }
    }

    public override EWCGAITriggerType triggerType
    {
        get { return EWCGAITriggerType.SHOW_TXT_NOTICE; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGAITriggerShowTxtNotice read(string _str)
    {
        WCGAITriggerShowTxtNotice t_info = new WCGAITriggerShowTxtNotice();
        // Count 5 caps the parts, so colons past the fourth field stay inside arg2: "a:b:c:x:y:z"
        // gives arg1 "x" and arg2 "y:z".
        string[] t_strArr = _str.Split(new char[] { ':' }, 5);
        if (t_strArr.Length < 3)
        {
            Debug.LogError("ai 触发配置错误 - SHOW_TXT_NOTICE example: enum:allyTxt:firendTxt:enemyTxt(:arg1)(:arg2) Error Str: " + _str);
            return null;
        }

        try
        {
            // Fields are kept as given; "a::c" yields an empty friend key, not null.
            t_info._m_sAllyTxt = t_strArr[0];
            t_info._m_sFirendTxt = t_strArr[1];
            t_info._m_sEnemyTxt = t_strArr[2];
            // Absent arguments leave arg1 and arg2 null; "a:b:c:x" sets only arg1.
            if (t_strArr.Length > 3)
            {
                t_info._m_sArg1 = t_strArr[3];
            }
            if (t_strArr.Length > 4)
            {
                t_info._m_sArg2 = t_strArr[4];
            }
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("ai 触发配置错误 - SHOW_TXT_NOTICE example: enum:allyTxt:firendTxt:enemyTxt(:arg1)(:arg2) Error Str: " + _str);
            return null;
        }
    }
}
