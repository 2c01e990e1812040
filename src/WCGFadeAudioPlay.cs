/*
 * Keeps a root object alive across scene loads. When this component is destroyed, it hands its
 * audio source to a queued task that fades the source out and then destroys the root. The task
 * re-queues itself each frame through ALMonoTaskMgr. It lowers the volume linearly, from the level
 * captured at destruction down to zero, over _m_fFadeOutTime real seconds.
 */
using UnityEngine;
using GarvaFen;

public class WCGFadeAudioPlay : MonoBehaviour
{
    public AudioSource			_m_aAudioSource = null;
    public float				_m_fFadeOutTime = 0f;
    public GameObject			_m_gRootGo;

	// Use this for initialization
	void Start () 
    {
        // DontDestroyOnLoad lets the root outlive scene changes; the fade task later destroys it
        // explicitly.
        GameObject.DontDestroyOnLoad(_m_gRootGo);
	}
	
    void OnDestroy()
    {
        // The fade begins at destruction, not at Start; the task captures the start time and
        // current volume here.
        ALMonoTaskMgr.instance.addMonoTask(new WCGMonoTaskFadeAudioPlay(_m_fFadeOutTime, _m_aAudioSource, _m_gRootGo));
    }


    /// <summary>
    /// Per-frame fade step whose timing and start volume are fixed at construction, so they cannot
    /// change mid-fade.
    /// </summary>
    protected class WCGMonoTaskFadeAudioPlay : _IALBaseMonoTask
    {
        private float       _m_fFadeTime;        
        private float       _m_fStartTime;
        private float       _m_fStartVol;
        private AudioSource _m_aAudioSouce;
        private GameObject  _m_gRootGo;

        public WCGMonoTaskFadeAudioPlay(float _fadeOutTime, AudioSource _audioSource, GameObject _rootGo)
        {
            // realtimeSinceStartup ignores Time.timeScale, so the fade still progresses while the
            // game is paused or slowed.
            _m_fStartTime = Time.realtimeSinceStartup;            
            _m_fFadeTime = _fadeOutTime;
            _m_aAudioSouce = _audioSource;
            _m_gRootGo = _rootGo;
            // With a null source the start volume stays 0, and deal destroys the root on its first
            // run.
            if(null != _m_aAudioSouce)
            {
                _m_fStartVol = _m_aAudioSouce.volume;
            }
        }


        public void deal()
        {

            float fDeltaTime = Time.realtimeSinceStartup - _m_fStartTime;
            // This also covers a fade time of 0 or less: elapsed time is never negative, so the
            // root is destroyed before the division below can divide by zero.
            if (null == _m_aAudioSouce || fDeltaTime >= _m_fFadeTime)
            {
                GameObject.DestroyImmediate(_m_gRootGo);                
                return;
            }

            // Linear fade: with start volume 0.8 and fade time 2, after 0.5 s the volume is 0.8 *
            // (1 - 0.25) = 0.6.
            _m_aAudioSouce.volume = _m_fStartVol * (1f - fDeltaTime / _m_fFadeTime);

            // Re-queueing itself keeps the fade running; without it deal would run only once.
            ALMonoTaskMgr.instance.addNextFrameTask(this);
            return;
        }
    }
}
