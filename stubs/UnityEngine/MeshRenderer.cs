// Stand-in for the Unity engine (UnityEngine.dll): the renderer of a mesh (nothing is drawn).
namespace UnityEngine
{
    public sealed class MeshRenderer : Renderer
    {
    }
}
