// Stand-in for the Unity engine (UnityEngine.dll): size hints for an automatic UI layout (there is
// no automatic layout here).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class LayoutElement : UIBehaviour
    {
    }
}
