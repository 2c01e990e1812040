/*
 * Parses a single long dungeon ID into an enter-dungeon tutorial effect of type ENTER_DUNGEON.
 */
using UnityEngine;
using System;

/// <summary>
/// 进入战役
/// </summary>
public class WCGTutorialEffectEnterDungeon : _AWCGTutorialEffectInfo
{
    /// <summary>
    /// 进入战役ID
    /// </summary>
    private long _m_lDungeonId;

    protected WCGTutorialEffectEnterDungeon()
    {
    }

    /// <summary>
    /// 获取对应的战役ID
    /// </summary>
    public long dungeonId
    {
        get
        {
            return _m_lDungeonId;
        }
    }

    /// <summary>
    /// 教程效果类型
    /// </summary>
    public override EWCGTutorialEffectType effectType
    {
        get
        {
            return EWCGTutorialEffectType.ENTER_DUNGEON;
        }
    }

    /// <summary>
    /// 从字符串中读取描述
    /// </summary>
    /// <param name="_str">字符串</param>
    /// <returns>进入战役的描述</returns>
    public static WCGTutorialEffectEnterDungeon readVariable(string _str)
    {
        // Created before parsing, so an object is always returned: "105" gives dungeonId 105,
        // while null, empty or non-numeric input is logged and leaves dungeonId at 0 rather than
        // returning null.
        WCGTutorialEffectEnterDungeon _info = new WCGTutorialEffectEnterDungeon();
        try
        {
            _info._m_lDungeonId = long.Parse(_str);
        }
        catch (Exception)
        {
            Debug.LogError("效果配置错误 - WCGTutorialEffectEnterDungeon example: enum:dungeonId" + 
                        " Error Str: " + _str);
        }

        return _info;
    }
}
