// Stand-in for the Unity engine (UnityEngine.dll): a finger on a touch screen.
namespace UnityEngine
{
    public struct Touch
    {
        public Vector2 position { get; set; }
    }
}
