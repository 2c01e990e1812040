/*
 * Holds the dungeon reference ID for a tutorial step that opens the casual match-success panel,
 * parsed as a single long. The effect type it reports is OPEN_MATCH_SUCCEED_CASUAL.
 */
using UnityEngine;
using System;

/// <summary>
/// 引导打开匹配成功面板
/// </summary>
public class WCGTutorialEffectTutorialOpenMatchSucceedCasual : _AWCGTutorialEffectInfo
{
    private long _m_lDungeonRefId;

    protected WCGTutorialEffectTutorialOpenMatchSucceedCasual()
    {
    }
 
    public long dungeonId
    {
        get
        {
            return _m_lDungeonRefId;
        }
    }

    public override EWCGTutorialEffectType effectType
    {
        get
        {
            return EWCGTutorialEffectType.OPEN_MATCH_SUCCEED_CASUAL;
        }
    }
    public static new WCGTutorialEffectTutorialOpenMatchSucceedCasual readVariable(string _str)
    {
        // Null or empty input returns null.
        if (string.IsNullOrEmpty(_str))
        {
            Debug.LogError("效果配置错误 - OPEN_MATCH_SUCCEED_CASUAL example: enum:dungeonId， Error Str: " + _str);
            return null;
        }

        WCGTutorialEffectTutorialOpenMatchSucceedCasual stInfo = new WCGTutorialEffectTutorialOpenMatchSucceedCasual();

        try
        {
            // The string must be one long with no separators, such as "1001". A failure is logged
            // and null is returned instead of an object with ID 0.
            stInfo._m_lDungeonRefId = long.Parse(_str);
            return stInfo;
        }
        catch (System.Exception)
        {
            Debug.LogError("效果配置错误 - OPEN_MATCH_SUCCEED_CASUAL example: enum:dungeonId， Error Str: " + _str);
        }

        return null;
    }
}
