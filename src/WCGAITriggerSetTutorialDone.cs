using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 设置教程完成. Text: tutorialId:tutorialId...
/// </summary>
public class WCGAITriggerSetTutorialDone : _AWCGBasicAITrigger
{
    private List<long> _m_lTutorialIdList;

    public WCGAITriggerSetTutorialDone()
    {
    }

    public List<long> tutorialIdList
    {
        get { return _m_lTutorialIdList; }
    }

    public override EWCGAITriggerType triggerType
    {
        get { return EWCGAITriggerType.SET_TUTORIAL_DONE; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGAITriggerSetTutorialDone read(string _str)
    {
        WCGAITriggerSetTutorialDone t_info = new WCGAITriggerSetTutorialDone();
        string[] t_strArr = _str.Split(new char[] { ':' }, 1);
        if (t_strArr.Length < 1)
        {
            Debug.LogError("ai 触发配置错误 - SET_TUTORIAL_DONE example: enum:tutorialIdList Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_lTutorialIdList = _readIdList(t_strArr[0]);
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("ai 触发配置错误 - SET_TUTORIAL_DONE example: enum:tutorialIdList Error Str: " + _str);
            return null;
        }
    }

    // Ids separated by ':' or '$'.
    private static List<long> _readIdList(string _str)
    {
        List<long> ret = new List<long>();
        string[] ids = _str.Split(new char[] { ':', '$' }, StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < ids.Length; i++)
        {
            ret.Add(long.Parse(ids[i]));
        }
        return ret;
    }
}
