// Stand-in for the Unity engine (UnityEngine.dll): a sound player. Nothing is heard; it holds its
// clip and volume and plays for the clip's length (a looping clip until stopped), in real time.
using System;

namespace UnityEngine
{
    public sealed class AudioSource : Behaviour
    {
        [SerializeField] AudioClip m_Clip;
        [SerializeField] float m_Volume = 1f;
        [SerializeField] bool m_Loop;
        [NonSerialized] bool _m_bPlaying;
        [NonSerialized] float _m_fStartTime;

        public float volume { get { return m_Volume; } set { m_Volume = Mathf.Clamp01(value); } }

        public void Play()
        {
            if (m_Clip == null)
                return;
            _m_bPlaying = true;
            _m_fStartTime = Time.unscaledTime;
        }

        public void Stop()
        {
            _m_bPlaying = false;
        }

        public bool isPlaying
        {
            get
            {
                if (!isActiveAndEnabled)
                    return false;
                return _m_bPlaying && m_Clip != null && (m_Loop || Time.unscaledTime - _m_fStartTime < m_Clip.length);
            }
        }
    }
}
