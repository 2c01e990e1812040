using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 音效管理器: the sounds and music outside battles (windows, main scene). Its one instance is the
/// WCGSingleton one, also reached as WCGPlayAudioMgr.instance.
/// </summary>
public class WCGPlayAudioMgr : WCGBasePlayerAudioMgr
{
    public WCGPlayAudioMgr() : base("audio_root")
    {
    }

    public static WCGPlayAudioMgr instance
    {
        get
        {
            return WCGSingleton<WCGPlayAudioMgr>.instance;
        }
    }

    // ============================ 重写模板方法 ============================
    public override void _stopAudioWithAudioID()
    {
    }

    public override void _reset()
    {
    }

    public override void _discard()
    {
    }

    public override void _stopAllAudio()
    {
    }

    public override void _chgBgAudioValue(bool _isUsingAudio, float _value)
    {
    }

    public override void _chgAudioValue(bool _isUsingAudio, float _value)
    {
    }

    /// <summary>
    /// Plays one id drawn from the list, replaced through the skin when one is given.
    /// </summary>
    public override void _playOneShotClip(List<long> _resIdList, Transform _parent, Vector3 _vec, WCGSkinPropertyRefObj _skinPropertyRef)
    {
        long resId = _resIdList[rnd.Next(0, _resIdList.Count)];
        playOneShotClip(_skinPropertyRef == null ? resId : _skinPropertyRef.getReplaceAudioID(resId), _parent, _vec);
    }

    public override void _playOneShotClip(long _resId, Transform _parent, Vector3 _vec)
    {
    }
}
