// Stand-in for the Unity engine (UnityEngine.dll): the trail behind a moving object (nothing is
// drawn, so there is no trail to clear).
namespace UnityEngine
{
    public sealed class TrailRenderer : Renderer
    {
        public void Clear()
        {
        }
    }
}
