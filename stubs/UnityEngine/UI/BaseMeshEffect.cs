// Stand-in for the Unity engine (UnityEngine.dll): the base of effects that change a UI graphic's
// mesh before it is drawn (nothing is drawn here).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class BaseMeshEffect : UIBehaviour
    {
        public abstract void ModifyMesh(VertexHelper vh);
    }
}
