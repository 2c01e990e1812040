using System;
using UnityEngine;

/// <summary>
/// 指定队伍失败. Text: groupId.
/// </summary>
public class WCGAITriggerTeamLose : _AWCGBasicAITrigger
{
    private int _m_iTeamID;

    public WCGAITriggerTeamLose()
    {
    }

    public int TeamID
    {
        get { return _m_iTeamID; }
    }

    public override EWCGAITriggerType triggerType
    {
        get { return EWCGAITriggerType.TEAM_LOSE; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGAITriggerTeamLose read(string _str)
    {
        WCGAITriggerTeamLose t_info = new WCGAITriggerTeamLose();
        string[] t_strArr = _str.Split(new char[] { ':' }, 1);
        if (t_strArr.Length < 1)
        {
            Debug.LogError("ai 触发配置错误 - TEAM_LOSE example: enum:TeamID Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_iTeamID = int.Parse(t_strArr[0]);
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("ai 触发配置错误 - TEAM_LOSE example: enum:TeamID Error Str: " + _str);
            return null;
        }
    }
}
