// Stand-in for the Unity engine (UnityEngine.dll): the screen, of a fixed size (1280 x 720).
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }

        public static Resolution currentResolution
        {
            get { return new Resolution { width = width, height = height }; }
        }

        // The size stays fixed; the request is logged.
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Debug.Log("Screen.SetResolution(" + width + ", " + height + ", " + fullscreen + "): the screen stays " + Screen.width + "x" + Screen.height);
        }
    }
}
