/*
 * Holds a countdown in seconds, an optional dungeon ID and an optional next-step index for a
 * tutorial step that opens the matching window, parsed from "seconds[:dungeonId[:stepIndex]]". The
 * effect type it reports is OPEN_MATCHING.
 */
using UnityEngine;
using System;

/// <summary>
/// 引导打开匹配窗口
/// </summary>
public class WCGTutorialEffectTutorialOpenMatching : _AWCGTutorialEffectInfo
{
    private int _m_lCountTimeSec;
    private long _m_lDungeonRefId;
    /// <summary>
    /// Stays 0 unless a third field is given.
    /// </summary>
    private int _m_iExecuteNextStepIndex;

    protected WCGTutorialEffectTutorialOpenMatching()
    {
    }

    public int countTimeSec
    {
        get
        {
            return _m_lCountTimeSec;
        }
    }
    public long dungeonId
    {
        get
        {
            return _m_lDungeonRefId;
        }
    }
    public int executeNextStepIndex
    {
        get
        {
            return _m_iExecuteNextStepIndex;
        }
    }

    public override EWCGTutorialEffectType effectType
    {
        get
        {
            return EWCGTutorialEffectType.OPEN_MATCHING;
        }
    }
    public static new WCGTutorialEffectTutorialOpenMatching readVariable(string _str)
    {
        if (string.IsNullOrEmpty(_str))
        {
            Debug.LogError("效果配置错误 - OPEN_MATCHING example: enum:counttimesec(:dungeonId)， Error Str: " + _str);
            return null;
        }

        string[] objStrArr = _str.Split(':');

        if (objStrArr.Length < 1)
        {
            Debug.LogError("效果配置错误 - OPEN_MATCHING example: enum:counttimesec(:dungeonId)， Error Str: " + _str);
            return null;
        }

        WCGTutorialEffectTutorialOpenMatching stInfo = new WCGTutorialEffectTutorialOpenMatching();

        try
        {
            // Only the countdown is required. "30" gives 30 seconds with dungeon 0 and step index
            // 0, while "30:1001:2" fills all three fields.
            stInfo._m_lCountTimeSec = int.Parse(objStrArr[0]);

            if (objStrArr.Length > 1)
            {
                stInfo._m_lDungeonRefId     = long.Parse(objStrArr[1]);
            }

            // Fields past the third are ignored.
            if (objStrArr.Length > 2)
            {
                stInfo._m_iExecuteNextStepIndex = int.Parse(objStrArr[2]);
            }

            return stInfo;
        }
        catch (System.Exception)
        {
            // Any field that fails to parse makes the whole call return null, even if earlier
            // fields were read.
            Debug.LogError("效果配置错误 - OPEN_MATCHING example: enum:counttimesec(:dungeonId)， Error Str: " + _str);
        }

        return null;
    }
}
