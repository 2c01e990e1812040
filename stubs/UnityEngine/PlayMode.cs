// Stand-in for the Unity engine (UnityEngine.dll): which animations Animation.Play stops.
namespace UnityEngine
{
    public enum PlayMode
    {
        StopSameLayer = 0,
        StopAll = 4
    }
}
