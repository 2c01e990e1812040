using System;
using UnityEngine;

/// <summary>
/// 指定队伍胜利. Text: groupId.
/// </summary>
public class WCGAITriggerTeamWin : _AWCGBasicAITrigger
{
    private int _m_iTeamID;

    public WCGAITriggerTeamWin()
    {
    }

    public int TeamID
    {
        get { return _m_iTeamID; }
    }

    public override EWCGAITriggerType triggerType
    {
        get { return EWCGAITriggerType.TEAM_WIN; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGAITriggerTeamWin read(string _str)
    {
        WCGAITriggerTeamWin t_info = new WCGAITriggerTeamWin();
        string[] t_strArr = _str.Split(new char[] { ':' }, 1);
        if (t_strArr.Length < 1)
        {
            Debug.LogError("ai 触发配置错误 - TEAM_WIN example: enum:TeamID Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_iTeamID = int.Parse(t_strArr[0]);
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("ai 触发配置错误 - TEAM_WIN example: enum:TeamID Error Str: " + _str);
            return null;
        }
    }
}
