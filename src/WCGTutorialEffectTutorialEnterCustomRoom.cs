/*
 * Holds the dungeon ID for a tutorial step that opens the custom room screen, parsed from a single
 * number. The effect type it reports is ENTER_CUSTOM_ROOM.
 */
using UnityEngine;
using System;

/// <summary>
/// 引导进入自定义界面
/// </summary>
public class WCGTutorialEffectTutorialEnterCustomRoom : _AWCGTutorialEffectInfo
{
    private long _m_lDungeonId;

    protected WCGTutorialEffectTutorialEnterCustomRoom()
    {
    }
  
    public long dungeonId
    {
        get
        {
            return _m_lDungeonId;
        }
    }

    public override EWCGTutorialEffectType effectType
    {
        get
        {
            return EWCGTutorialEffectType.ENTER_CUSTOM_ROOM;
        }
    }

    public static new WCGTutorialEffectTutorialEnterCustomRoom readVariable(string _str)
    {
        // Null or empty input returns null before any object is created.
        if (string.IsNullOrEmpty(_str))
        {
            Debug.LogError("效果配置错误 - WCGTutorialEffectTutorialEnterCustomRoom example: enum:dungeonId， Error Str: " + _str);
            return null;
        }

        WCGTutorialEffectTutorialEnterCustomRoom stInfo = new WCGTutorialEffectTutorialEnterCustomRoom();

        try
        {
            // The string must be one number with no separators. It is read with int.Parse and
            // stored in the long field, and a failure is logged and returns null.
            stInfo._m_lDungeonId = int.Parse(_str);
            return stInfo;
        }
        catch (System.Exception)
        {
            Debug.LogError("效果配置错误 - WCGTutorialEffectTutorialEnterCustomRoom example: enum:dungeonId， Error Str: " + _str);
        }

        return null;
    }
}
