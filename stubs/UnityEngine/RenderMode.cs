// Stand-in for the Unity engine (UnityEngine.dll): how a canvas is placed: over the screen, in
// front of its camera, or in the world where its transform puts it.
namespace UnityEngine
{
    public enum RenderMode
    {
        ScreenSpaceOverlay = 0,
        ScreenSpaceCamera = 1,
        WorldSpace = 2
    }
}
