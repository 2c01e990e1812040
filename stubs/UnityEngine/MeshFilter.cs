// Stand-in for the Unity engine (UnityEngine.dll): the mesh of an object (no meshes here).
namespace UnityEngine
{
    public sealed class MeshFilter : Component
    {
    }
}
