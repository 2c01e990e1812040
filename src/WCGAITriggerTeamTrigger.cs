using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 所属队伍执行队伍触发. Text: team_trigger_type:info.
/// </summary>
public class WCGAITriggerTeamTrigger : _AWCGBasicAITrigger
{
    private List<WCGTeamTriggerObj> _m_lTeamTrigger;

    public WCGAITriggerTeamTrigger()
    {
    }

    public List<WCGTeamTriggerObj> teamTrigger
    {
        get { return _m_lTeamTrigger; }
    }

    public override EWCGAITriggerType triggerType
    {
        get { return EWCGAITriggerType.TEAM_TRIGGER; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGAITriggerTeamTrigger read(string _str)
    {
        WCGAITriggerTeamTrigger t_info = new WCGAITriggerTeamTrigger();
        string[] t_strArr = _str.Split(new char[] { ':' }, 1);
        if (t_strArr.Length < 1)
        {
            Debug.LogError("ai 触发配置错误 - TEAM_TRIGGER example: enum:teamTrigger Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_lTeamTrigger = WCGTeamTriggerObj.readTriggerList(t_strArr[0]);
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("ai 触发配置错误 - TEAM_TRIGGER example: enum:teamTrigger Error Str: " + _str);
            return null;
        }
    }
}
