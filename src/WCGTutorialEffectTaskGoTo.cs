/*
 * Holds the task ID that a tutorial step goes to, parsed as a single long. The effect type it
 * reports is C_D_TASK_GO.
 */
using UnityEngine;
using System;

/// <summary>
/// 前往任务对应任务
/// </summary>
public class WCGTutorialEffectTaskGoTo : _AWCGTutorialEffectInfo
{
    private long _m_lTaskId;

    protected WCGTutorialEffectTaskGoTo()
    {
        _m_lTaskId = 0;
    }

    public long taskId
    {
        get
        {
            return _m_lTaskId;
        }
    }

    public override EWCGTutorialEffectType effectType
    {
        get 
        {
            return EWCGTutorialEffectType.C_D_TASK_GO;
        }
    }

    public static new WCGTutorialEffectTaskGoTo readVariable(string _str)
    {
        WCGTutorialEffectTaskGoTo stInfo = new WCGTutorialEffectTaskGoTo();
        try
        {
            // A string that fails to parse is logged, and the object is still returned with the
            // task ID of 0 set by the constructor.
            stInfo._m_lTaskId = long.Parse(_str);
        }
        catch (System.Exception)
        {
            Debug.LogError("效果配置错误 - C_D_TASK_GO example: enum:taskId Error Str: " + _str);
        } 
        return stInfo;
    }
}
