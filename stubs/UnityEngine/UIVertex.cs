// Stand-in for the Unity engine (UnityEngine.dll): a vertex of a UI mesh.
namespace UnityEngine
{
    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
    }
}
