// Stand-in for the Unity engine (UnityEngine.dll): the screen. The display is 1280 x 720
// (currentResolution); the game's view is that size until SetResolution sets another.
namespace UnityEngine
{
    public static class Screen
    {
        const int _DISPLAY_WIDTH = 1280;
        const int _DISPLAY_HEIGHT = 720;

        static int _g_iWidth = _DISPLAY_WIDTH;
        static int _g_iHeight = _DISPLAY_HEIGHT;

        public static int width { get { return _g_iWidth; } }
        public static int height { get { return _g_iHeight; } }

        public static Resolution currentResolution
        {
            get { return new Resolution { width = _DISPLAY_WIDTH, height = _DISPLAY_HEIGHT }; }
        }

        // There is no window here: the size is kept (fullscreen or not).
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            _g_iWidth = width;
            _g_iHeight = height;
        }

        internal static void _reset()
        {
            _g_iWidth = _DISPLAY_WIDTH;
            _g_iHeight = _DISPLAY_HEIGHT;
        }
    }
}
