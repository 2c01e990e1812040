/*
 * Plays an audio clip again once per set duration, for as long as the given predicate returns
 * true. It does this by re-queuing itself as a next-frame task. A null or false predicate ends the
 * cycle, because the task is then not queued again.
 */
using UnityEngine;
using GarvaFen;

public class WCGMonoTaskCyclePlayAudio : _IALBaseMonoTask
{
    public WCGMonoTaskCyclePlayAudio( long _resId, float _duration, System.Func<bool> _funcCheckGoOn )
    {
        _m_lAudioResId = _resId;
        _m_fAudioDuration = _duration;
        _m_funcCheckGoOn = _funcCheckGoOn;

        // Starting at the full duration makes the first frame that passes the checks play at once.
        // For example, a duration of 2 and a delta of 0.02 give 2.02, the clip plays and 0.02 is
        // kept.
        _m_fCD = _m_fAudioDuration;
    }

    public void deal()
    {
        if ( null == _m_funcCheckGoOn )
        {
            return;
        }

        if ( !_m_funcCheckGoOn() )
        {
            return;
        }

        // Unscaled time keeps the cycle running when the time scale is changed or set to 0.
        _m_fCD += Time.unscaledDeltaTime;

        if ( _m_fCD > _m_fAudioDuration )
        {
            // Subtracting instead of setting to zero keeps the leftover time, so later plays do
            // not drift.
            _m_fCD -= _m_fAudioDuration;

            WCGSingleton<WCGPlayAudioMgr>.instance.playClip( _m_lAudioResId );
        }

        ALMonoTaskMgr.instance.addNextFrameTask( this );
    }

    private long _m_lAudioResId;
    private float _m_fAudioDuration;
    private System.Func< bool > _m_funcCheckGoOn;

    private float _m_fCD;
}
