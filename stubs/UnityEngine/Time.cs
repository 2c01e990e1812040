// Stand-in for the Unity engine (UnityEngine.dll): the engine clock. It advances only with the
// frames EngineLoop runs (by each frame's time), so a test that runs frames controls it.
namespace UnityEngine
{
    public static class Time
    {
        internal static float _g_fTime;
        internal static float _g_fDeltaTime;
        internal static float _g_fUnscaledTime;
        internal static float _g_fUnscaledDeltaTime;
        internal static int _g_iFrameCount;

        // Game time (no time scale here: it runs as the unscaled time).
        public static float time { get { return _g_fTime; } }
        public static float deltaTime { get { return _g_fDeltaTime; } }

        public static float unscaledTime { get { return _g_fUnscaledTime; } }
        public static float unscaledDeltaTime { get { return _g_fUnscaledDeltaTime; } }

        public static float realtimeSinceStartup { get { return _g_fUnscaledTime; } }

        public static int frameCount { get { return _g_iFrameCount; } }

        // The fixed step; FixedUpdate is not run here, the value is Unity's default.
        public static float fixedUnscaledDeltaTime { get { return 0.02f; } }

        internal static void _advance(float _delta)
        {
            _g_iFrameCount++;
            _g_fUnscaledDeltaTime = _delta;
            _g_fUnscaledTime += _delta;
            _g_fDeltaTime = _delta;
            _g_fTime += _g_fDeltaTime;
        }

        internal static void _reset()
        {
            _g_fTime = _g_fDeltaTime = _g_fUnscaledTime = _g_fUnscaledDeltaTime = 0f;
            _g_iFrameCount = 0;
        }
    }
}
