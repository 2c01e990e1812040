/*
 * Parses one long music index into a play-music tutorial effect of type PLAY_MUSIC.
 */
using UnityEngine;
using System;

/// <summary>
/// 播放某个背景音乐
/// </summary>
public class WCGTutorialEffectPlayMusic : _AWCGTutorialEffectInfo
{
    /// <summary>
    /// 目标音乐索引
    /// </summary>
    private long _m_lTargetMusicIndex;

    /// <summary>
    /// Public, so callers may also create an instance directly, which then has index 0.
    /// </summary>
    public WCGTutorialEffectPlayMusic()
    {

    }

    /// <summary>
    /// 目标音乐索引
    /// </summary>
    public long TargetMusicIndex
    {
        get
        {
            return _m_lTargetMusicIndex;
        }
    }

    /// <summary>
    /// 教程效果类型
    /// </summary>
    public override EWCGTutorialEffectType effectType
    {
        get
        {
            return EWCGTutorialEffectType.PLAY_MUSIC;
        }
    }

    public static WCGTutorialEffectPlayMusic readVariable(string _str)
    {
        //  example: long....
        WCGTutorialEffectPlayMusic _info = new WCGTutorialEffectPlayMusic();
        // The object exists before parsing, so it is always returned: "4" gives index 4, while
        // null or non-numeric input is logged and leaves TargetMusicIndex at 0.
        try
        {
            _info._m_lTargetMusicIndex = long.Parse(_str);
        }
        catch (Exception)
        {
            Debug.LogError("Error Format for WCGTutorialEffectPlayMusic -  example: long...." +
                " Error Str: " + _str);
        }

        return _info;
    }
}
