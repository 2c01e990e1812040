// Stand-in for the Unity engine (UnityEngine.dll): legacy animation. Nothing moves; it holds its
// clips (from the view file) and the one playing, which plays for the clip's length divided by
// its state's speed (a looping clip until stopped), in game time.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Animation : Behaviour
    {
        [SerializeField] AnimationClip m_Animation;
        [SerializeField] List<AnimationClip> m_Animations = new List<AnimationClip>();
        [System.NonSerialized] Dictionary<AnimationClip, AnimationState> _m_dStates;
        [System.NonSerialized] AnimationClip _m_acPlaying;
        [System.NonSerialized] float _m_fStartTime;

        public AnimationClip GetClip(string name)
        {
            foreach (AnimationClip c in m_Animations)
            {
                if (c != null && c.name == name)
                    return c;
            }
            if (m_Animation != null && m_Animation.name == name)
                return m_Animation;
            return null;
        }

        // The state of the clip of that name; null when there is no such clip.
        public AnimationState this[string name]
        {
            get
            {
                AnimationClip clip = GetClip(name);
                return clip == null ? null : _state(clip);
            }
        }

        AnimationState _state(AnimationClip _clip)
        {
            if (null == _m_dStates)
                _m_dStates = new Dictionary<AnimationClip, AnimationState>();
            AnimationState s;
            if (!_m_dStates.TryGetValue(_clip, out s))
                _m_dStates[_clip] = s = new AnimationState();
            return s;
        }

        // Plays the default clip.
        public bool Play()
        {
            return Play(PlayMode.StopSameLayer);
        }

        public bool Play(PlayMode mode)
        {
            if (m_Animation == null)
                return false;
            return _play(m_Animation);
        }

        public bool Play(string animation)
        {
            return Play(animation, PlayMode.StopSameLayer);
        }

        // There is one layer here, so both modes stop the clip that was playing.
        public bool Play(string animation, PlayMode mode)
        {
            AnimationClip clip = GetClip(animation);
            if (clip == null)
            {
                Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!");
                return false;
            }
            return _play(clip);
        }

        bool _play(AnimationClip _clip)
        {
            _m_acPlaying = _clip;
            _m_fStartTime = Time.time;
            return true;
        }

        public void Stop()
        {
            _m_acPlaying = null;
        }

        public bool isPlaying
        {
            get
            {
                if (_m_acPlaying == null || !isActiveAndEnabled)
                    return false;
                return _m_acPlaying.m_Loop || (Time.time - _m_fStartTime) * _state(_m_acPlaying).speed < _m_acPlaying.length;
            }
        }

        public bool IsPlaying(string name)
        {
            return isPlaying && _m_acPlaying.name == name;
        }
    }
}
