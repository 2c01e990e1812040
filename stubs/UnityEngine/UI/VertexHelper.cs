// Stand-in for the Unity engine (UnityEngine.dll): the mesh a UI graphic builds, as a triangle
// list.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class VertexHelper
    {
        readonly List<UIVertex> _m_lVertices = new List<UIVertex>();

        public void Clear() { _m_lVertices.Clear(); }

        // The mesh as a triangle list, three vertices per triangle.
        public void GetUIVertexStream(List<UIVertex> stream)
        {
            stream.Clear();
            stream.AddRange(_m_lVertices);
        }

        public void AddUIVertexTriangleStream(List<UIVertex> verts)
        {
            _m_lVertices.AddRange(verts);
        }
    }
}
