// Stand-in for the Unity engine (UnityEngine.dll): a sound. Nothing is played; a clip named in an
// asset bundle is a silent placeholder (of the length its view file gives, else 0 seconds).
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        [SerializeField] internal float m_Length = 0f;

        public float length { get { return m_Length; } }
    }
}
