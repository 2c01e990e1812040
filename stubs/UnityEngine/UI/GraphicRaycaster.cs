// Stand-in for the Unity engine (UnityEngine.dll): finds the UI graphics under the pointer for
// the event system of a canvas (there is no pointer device here; events are handed to the
// handler interfaces directly).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class GraphicRaycaster : UIBehaviour
    {
    }
}
