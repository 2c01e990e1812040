// Stand-in for the Unity engine (UnityEngine.dll): a pointer (touch or mouse) event: where it is
// (screen pixels), where it was pressed, and its movement since the last event.
namespace UnityEngine.EventSystems
{
    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem)
        {
        }

        public int pointerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 pressPosition { get; set; }
        public Vector2 delta { get; set; }
    }
}
