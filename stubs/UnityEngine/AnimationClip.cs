// Stand-in for the Unity engine (UnityEngine.dll): an animation clip: its name, its length in
// seconds and whether it loops (from the view file; nothing is animated).
namespace UnityEngine
{
    public sealed class AnimationClip : Object
    {
        [SerializeField] internal float m_Length = 0f;
        [SerializeField] internal bool m_Loop = false;

        public float length { get { return m_Length; } }
    }
}
