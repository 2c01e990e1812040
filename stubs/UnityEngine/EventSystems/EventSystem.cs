// Stand-in for the Unity engine (UnityEngine.dll): the UI event system. There is no input device
// here; events are made as PointerEventData and handed to the handler interfaces.
namespace UnityEngine.EventSystems
{
    public class EventSystem : UIBehaviour
    {
    }
}
