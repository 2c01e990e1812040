/*
 * Turns a configuration string into a complete-battle-task tutorial effect that holds one integer,
 * exposed as starIndex, and tags it with C_COMPLETE_BATTLE_TASK so callers can tell the effect
 * kind apart. readVariable is the only way in, and it returns null rather than a half-filled
 * object when the string is missing or is not a number.
 */
using UnityEngine;
using System;

/// <summary>
/// 提交战役任务
/// </summary>
public class WCGTutorialEffectCompleteBattleTask : _AWCGTutorialEffectInfo
{
    /// <summary>
    /// 星级
    /// </summary>
    private int _m_iStarIndex = 0;

    /// <summary>
    /// Protected, so code outside this class and its subclasses gets instances only through
    /// readVariable.
    /// </summary>
    protected WCGTutorialEffectCompleteBattleTask()
    {
    }

    /// <summary>
    /// 获取对应的星级
    /// </summary>
    public int starIndex
    {
        get
        {
            return _m_iStarIndex;
        }
    }

    /// <summary>
    /// 教程效果类型
    /// </summary>
    public override EWCGTutorialEffectType effectType
    {
        get
        {
            return EWCGTutorialEffectType.C_COMPLETE_BATTLE_TASK;
        }
    }

    /// <summary>
    /// 从字符串中读取描述
    /// </summary>
    /// <param name="_infoStr">字符串</param>
    /// <returns>战役任务描述</returns>
    public static WCGTutorialEffectCompleteBattleTask readVariable(string _infoStr)
    {
        if (string.IsNullOrEmpty(_infoStr))
        {
            Debug.LogError("WCGTutorialEffectCompleteBattleTask 正确配置: 枚举:任务IDIndex");
            return null;
        }

        // The whole string must be one integer: "3" gives starIndex 3, while "3:1" or "abc" makes
        // int.Parse throw, the catch logs the expected format and the method falls through to
        // return null.
        try
        {
            return new WCGTutorialEffectCompleteBattleTask()
            {
                _m_iStarIndex = int.Parse(_infoStr)
            };
        }
        catch (Exception)
        {
            Debug.LogError("WCGTutorialEffectCompleteBattleTask 正确配置: 枚举:任务IDIndex");
        }

        return null;
    }
}
