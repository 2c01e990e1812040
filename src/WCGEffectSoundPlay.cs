using System.Collections.Generic;

/// <summary>
/// 播放音效. Text: audioId:audioId...
/// </summary>
public class WCGEffectSoundPlay : _AWCGEffectInfo
{
    private List<long> _m_lAudioIDList;

    public List<long> AudioIDList
    {
        get { return _m_lAudioIDList; }
    }

    public override EWCGEffectType effectType
    {
        get { return EWCGEffectType.SOUND_PLAY; }
    }

    /// <summary>
    /// Text with the type already taken off. A bad id is logged and gives null.
    /// </summary>
    public static WCGEffectSoundPlay readVariable(string _str)
    {
        WCGEffectSoundPlay t_info = new WCGEffectSoundPlay();
        t_info._m_lAudioIDList = WCGIdListReader.read(_str, "效果配置错误 - SOUND_PLAY example: enum:AudioIDList Error Str: ");
        return null == t_info._m_lAudioIDList ? null : t_info;
    }
}
