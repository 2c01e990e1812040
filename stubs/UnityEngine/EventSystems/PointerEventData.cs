// Stand-in for the Unity engine (UnityEngine.dll): a pointer (touch or mouse) event: where it is
// (screen pixels) and where it was pressed.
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
    }
}
