// Stand-in for the Unity engine (UnityEngine.dll): the engine clock. It advances only with the
// frames EngineLoop runs (by each frame's time), so a test that runs frames controls it.
namespace UnityEngine
{
    public static class Time
    {
        static float _g_fTimeScale = 1f;

        internal static float _g_fTime;
        internal static float _g_fDeltaTime;
        internal static float _g_fUnscaledTime;
        internal static float _g_fUnscaledDeltaTime;
        internal static int _g_iFrameCount;

        // Game time, scaled by timeScale.
        public static float time { get { return _g_fTime; } }
        public static float deltaTime { get { return _g_fDeltaTime; } }

        public static float unscaledTime { get { return _g_fUnscaledTime; } }
        public static float unscaledDeltaTime { get { return _g_fUnscaledDeltaTime; } }

        public static float realtimeSinceStartup { get { return _g_fUnscaledTime; } }

        public static int frameCount { get { return _g_iFrameCount; } }

        public static float timeScale
        {
            get { return _g_fTimeScale; }
            set { _g_fTimeScale = value < 0f ? 0f : value; }
        }

        // The fixed step; FixedUpdate is not run here, the value is Unity's default.
        public static float fixedUnscaledDeltaTime { get { return 0.02f; } }

        internal static void _advance(float _delta)
        {
            _g_iFrameCount++;
            _g_fUnscaledDeltaTime = _delta;
            _g_fUnscaledTime += _delta;
            _g_fDeltaTime = _delta * _g_fTimeScale;
            _g_fTime += _g_fDeltaTime;
        }

        internal static void _reset()
        {
            _g_fTimeScale = 1f;
            _g_fTime = _g_fDeltaTime = _g_fUnscaledTime = _g_fUnscaledDeltaTime = 0f;
            _g_iFrameCount = 0;
        }
    }
}
