/*
 * Builds a daily-task-receive tutorial effect from a colon-separated list of task IDs, keeps them
 * in their given order in taskIdList, and reports the type C_D_TASK_RECEIVE. readVariable returns
 * either a fully parsed list or null, never a partial list.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 领取每日任务的效果（注意：领取必须在领取每日任务界面）
/// </summary>
public class WCGTutorialEffectDailyTaskReceive : _AWCGTutorialEffectInfo
{
    /// <summary>
    /// 目标高亮任务
    /// </summary>
    private List<long> _m_lTaskIdList;

    protected WCGTutorialEffectDailyTaskReceive()
	{
	}
	
    /// <summary>
    /// 每日任务ID
    /// </summary>
    public List<long> taskIdList
    {
        get
        {
            return _m_lTaskIdList;
        }
    }

    /// <summary>
    /// 教程效果类型
    /// </summary>
    public override EWCGTutorialEffectType effectType
    {
        get
        {
            return EWCGTutorialEffectType.C_D_TASK_RECEIVE;
        }
    }
    
    /// <summary>
    /// 从字符串中读取描述
    /// </summary>
    /// <param name="_str">字符串</param>
    /// <returns>高亮任务的描述</returns>
    public static WCGTutorialEffectDailyTaskReceive readVariable(string _str)
    {
        //  example:  taskId:taskId....
        if (string.IsNullOrEmpty(_str))
        {
            Debug.LogError("效果配置错误 - C_D_TASK_RECEIVE example: enum:taskId:taskId...." +
                        "， Error Str: " + _str);
            return null;
        }

        // The list is created before parsing, so any object this method returns has a non-null
        // taskIdList.
        WCGTutorialEffectDailyTaskReceive _info = new WCGTutorialEffectDailyTaskReceive();
        _info._m_lTaskIdList = new List<long>();

        try
        {
            // Every colon-separated piece must be a long: "1001:1002" yields [1001, 1002], and a
            // repeated ID is added twice. One bad piece, or the empty piece in "1001::1002",
            // throws; the catch logs and the partly filled object is dropped in favour of null.
            string[] _taskIdStr = _str.Split(':');
            for (int _i = 0; _i < _taskIdStr.Length; _i++)
            {
                _info._m_lTaskIdList.Add(long.Parse(_taskIdStr[_i]));
            }
            return _info;
        }
        catch (Exception)
        {
            Debug.LogError("效果配置错误 - C_D_TASK_RECEIVE example: enum:taskId:taskId...." +
                        "， Error Str: " + _str);
        }

        return null;
    }
}
