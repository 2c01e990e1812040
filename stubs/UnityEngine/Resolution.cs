// Stand-in for the Unity engine (UnityEngine.dll): a screen resolution.
namespace UnityEngine
{
    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
    }
}
