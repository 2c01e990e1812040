using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 播放音效. Text: audioId:audioId...
/// </summary>
public class WCGAITriggerSoundPlay : _AWCGBasicAITrigger
{
    private List<long> _m_lAudioIDList;

    public WCGAITriggerSoundPlay()
    {
    }

    public List<long> AudioIDList
    {
        get { return _m_lAudioIDList; }
    }

    public override EWCGAITriggerType triggerType
    {
        get { return EWCGAITriggerType.SOUND_PLAY; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGAITriggerSoundPlay read(string _str)
    {
        WCGAITriggerSoundPlay t_info = new WCGAITriggerSoundPlay();
        string[] t_strArr = _str.Split(new char[] { ':' }, 1);
        if (t_strArr.Length < 1)
        {
            Debug.LogError("ai 触发配置错误 - SOUND_PLAY example: enum:AudioIDList Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_lAudioIDList = _readIdList(t_strArr[0]);
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("ai 触发配置错误 - SOUND_PLAY example: enum:AudioIDList Error Str: " + _str);
            return null;
        }
    }

    // Ids separated by ':' or '$'.
    private static List<long> _readIdList(string _str)
    {
        List<long> ret = new List<long>();
        string[] ids = _str.Split(new char[] { ':', '$' }, StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < ids.Length; i++)
        {
            ret.Add(long.Parse(ids[i]));
        }
        return ret;
    }
}
