// Stand-in for the Unity engine (UnityEngine.dll): the UI event system. There is no input device
// here; events are made as PointerEventData (for EventSystem.current) and handed to the handler
// interfaces.
namespace UnityEngine.EventSystems
{
    public class EventSystem : UIBehaviour
    {
        public static EventSystem current { get; set; }
    }
}
