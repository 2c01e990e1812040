/*
 * Holds the music indices that a tutorial step stops, parsed from a colon-separated list of longs.
 * The effect type it reports is STOP_MUSIC.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 停止播放音乐
/// </summary>
public class WCGTutorialEffectStopMusic : _AWCGTutorialEffectInfo
{
    /// <summary>
    /// The list is created with the object, so it is empty rather than null when nothing parses.
    /// </summary>
    private List<long> _m_lTargetMusicIndex = new List<long>();

    public WCGTutorialEffectStopMusic()
    {

    }
    /// <summary>
    /// 目标音乐列表
    /// </summary>
    public List<long> TargetMusicIndex
    {
        get { return _m_lTargetMusicIndex; }
    }

    public override EWCGTutorialEffectType effectType
    {
        get
        {
            return EWCGTutorialEffectType.STOP_MUSIC;
        }
    }
    public static new WCGTutorialEffectStopMusic readVariable(string _str)
    {
        WCGTutorialEffectStopMusic kInfo = new WCGTutorialEffectStopMusic();
        string[] objStrArray = _str.Split(':');

        try
        {
            // Parsing stops at the first bad field but keeps the values before it, so "3:x:5"
            // yields [3]. The object is returned either way.
            for (int i = 0; i < objStrArray.Length; i++)
            {
                kInfo._m_lTargetMusicIndex.Add(long.Parse(objStrArray[i]));
            }
        }
        catch (Exception)
        {
            Debug.LogError("Error Format for WCGTutorialEffectStopMusic -  example: long.... Error Str: " + _str);
        } 

        return kInfo;
    }
}
