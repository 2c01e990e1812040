// Stand-in for the Unity engine (UnityEngine.dll): the listener; it holds the master volume.
namespace UnityEngine
{
    public sealed class AudioListener : Behaviour
    {
        static float _g_fVolume = 1f;

        public static float volume { get { return _g_fVolume; } set { _g_fVolume = Mathf.Clamp01(value); } }
    }
}
