using System.Collections.Generic;

/// <summary>
/// 播放音效. Text: audioId:audioId...
/// </summary>
public class WCGAITriggerSoundPlay : _AWCGIdListAITrigger
{
    public List<long> AudioIDList
    {
        get { return _m_lIdList; }
    }

    public override EWCGAITriggerType triggerType
    {
        get { return EWCGAITriggerType.SOUND_PLAY; }
    }

    public static WCGAITriggerSoundPlay read(string _str)
    {
        // Parsing is done by the shared id-list reader, given this list's property name.
        return _read(new WCGAITriggerSoundPlay(), _str, "AudioIDList");
    }
}
