using GarvaFen;
using UnityEngine;

/// <summary>
/// Raises a source's volume from 0 to its target over the fade time (real time), one step a
/// frame; the task then goes back to its pool.
/// </summary>
public class WCGAudioVolueFadeInTask : _IALBaseMonoTask
{
    private AudioSource _m_asSource;
    private float _m_fFadeTime;
    private float _m_fTarVolume;
    private float _m_fStartTime;

    public WCGAudioVolueFadeInTask()
    {
        reset();
    }

    /// <summary>
    /// Starts fading _source in to _tarVolume over _fadeTime seconds.
    /// </summary>
    public static void dealAction(AudioSource _source, float _fadeTime, float _tarVolume)
    {
        WCGAudioVolueFadeInTask task = WCGSingleton<WCGAudioFadeInTaskCache>.instance.popItem();
        if (null == task)
        {
            Debug.LogError("WCGAudioVolueFadeInTask pop Error!");
            return;
        }

        task._m_asSource = _source;
        task._m_fFadeTime = _fadeTime;
        task._m_fTarVolume = _tarVolume;
        task._m_fStartTime = Time.realtimeSinceStartup;
        if (null != _source)
        {
            _source.volume = 0;
        }
        ALMonoTaskMgr.instance.addMonoTask(task);
    }

    public void deal()
    {
        float passTime = Time.realtimeSinceStartup - _m_fStartTime;
        if (null == _m_asSource || passTime >= _m_fFadeTime)
        {
            if (null != _m_asSource)
            {
                _m_asSource.volume = _m_fTarVolume;
            }
            WCGSingleton<WCGAudioFadeInTaskCache>.instance.pushBackCacheItem(this);
            return;
        }

        _m_asSource.volume = _m_fTarVolume * passTime / _m_fFadeTime;
        ALMonoTaskMgr.instance.addNextFrameTask(this);
    }

    public void reset()
    {
        _m_asSource = null;
        _m_fFadeTime = 0;
        _m_fTarVolume = 0;
        _m_fStartTime = 0;
    }
}
