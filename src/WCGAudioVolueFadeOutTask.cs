/*
 * A fade-out is a pooled task: dealAction fills one and queues it with the task manager, whose
 * deal call recomputes the volume from elapsed real time and requeues it each frame until the fade
 * ends.
 */
using GarvaFen;
using UnityEngine;

/// <summary>
/// Lowers a source's volume from where it is to 0 over the fade time (real time), one step a
/// frame, then stops it; the task then goes back to its pool.
/// </summary>
public class WCGAudioVolueFadeOutTask : _IALBaseMonoTask
{
    private AudioSource _m_asSource;
    private float _m_fFadeTime;
    private float _m_fStartVolume;
    private float _m_fStartTime;

    public WCGAudioVolueFadeOutTask()
    {
        reset();
    }

    public static void dealAction(AudioSource _source, float _fadeTime)
    {
        WCGAudioVolueFadeOutTask task = WCGSingleton<WCGAudioFadeOutTaskCache>.instance.popItem();
        if (null == task)
        {
            Debug.LogError("WCGAudioVolueFadeOutTask pop Error!");
            // Without a pooled task there is no fade, so the sound stops at once rather than
            // playing on.
            if (null != _source)
            {
                _source.Stop();
            }
            return;
        }

        task._m_asSource = _source;
        task._m_fFadeTime = _fadeTime;
        task._m_fStartVolume = (null == _source) ? 0 : _source.volume;
        task._m_fStartTime = Time.realtimeSinceStartup;
        ALMonoTaskMgr.instance.addMonoTask(task);
    }

    public void deal()
    {
        float passTime = Time.realtimeSinceStartup - _m_fStartTime;
        // A fade time of zero or less ends on the first deal.
        if (null == _m_asSource || passTime >= _m_fFadeTime)
        {
            if (null != _m_asSource)
            {
                _m_asSource.Stop();
                // Restoring the start volume after Stop leaves the source at its pre-fade volume.
                _m_asSource.volume = _m_fStartVolume;
            }
            WCGSingleton<WCGAudioFadeOutTaskCache>.instance.pushBackCacheItem(this);
            return;
        }

        // For example, start 0.8, fade 2s, 0.5s passed: 0.8 × (1 − 0.25) = 0.6.
        _m_asSource.volume = _m_fStartVolume * (1f - passTime / _m_fFadeTime);
        ALMonoTaskMgr.instance.addNextFrameTask(this);
    }

    public void reset()
    {
        _m_asSource = null;
        _m_fFadeTime = 0;
        _m_fStartVolume = 0;
        _m_fStartTime = 0;
    }
}
