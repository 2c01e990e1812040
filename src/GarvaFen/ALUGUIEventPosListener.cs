/*
 * Reports drag and pointer events on the object it sits on, passing each event's screen position
 * to the delegates registered for it. Each event type has one multicast delegate slot, and the
 * EventSystem handler for that event calls it. Get finds or adds the component, so every
 * registration on an object shares one listener. Delegates can only be added.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace GarvaFen
{
    /// <summary>
    /// Reports drags and pointer moves on this object with the pointer's screen position. The
    /// taps, presses and long presses go through ALUGUIEventTriggerListener.
    /// </summary>
    public class ALUGUIEventPosListener : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
        , IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler
    {
        public enum EPosEventType
        {
            BEGIN_DRAG,
            DRAG,
            END_DRAG,
            POINTER_ENTER,
            POINTER_EXIT,
            POINTER_DOWN,
            POINTER_UP,
        }

        /// <summary>
        /// There is one slot per enum value, indexed by the value's int. With the seven values here
        /// the array has 7 slots, and POINTER_UP is at index 6.
        /// </summary>
        private Action<Vector2>[] _m_dEventDelegates = new Action<Vector2>[Enum.GetValues(typeof(EPosEventType)).Length];

        /// <summary>
        /// Gives null for a null object. An existing listener on the object is reused instead of a
        /// second one being added.
        /// </summary>
        public static ALUGUIEventPosListener Get(GameObject _go)
        {
            if (null == _go) return null;

            ALUGUIEventPosListener listener = _go.GetComponent<ALUGUIEventPosListener>();
            if (null == listener)
            {
                listener = _go.AddComponent<ALUGUIEventPosListener>();
            }
            return listener;
        }

        public void regEvent(EPosEventType _eventType, Action<Vector2> _delegate)
        {
            if (null == _delegate) return;

            // Adding to an empty slot just stores the delegate. Adding the same delegate again
            // makes it run twice per event.
            _m_dEventDelegates[(int)_eventType] += _delegate;
        }

        protected void _dealEvent(EPosEventType _eventType, PointerEventData _eventData)
        {
            // An empty slot means the event is ignored.
            Action<Vector2> curDelegate = _m_dEventDelegates[(int)_eventType];
            if (null != curDelegate)
            {
                curDelegate(_eventData.position);
            }
        }

        /// <summary>
        /// Each handler forwards one EventSystem callback to its own slot.
        /// </summary>
        public void OnBeginDrag(PointerEventData eventData) { _dealEvent(EPosEventType.BEGIN_DRAG, eventData); }
        public void OnDrag(PointerEventData eventData) { _dealEvent(EPosEventType.DRAG, eventData); }
        public void OnEndDrag(PointerEventData eventData) { _dealEvent(EPosEventType.END_DRAG, eventData); }
        public void OnPointerEnter(PointerEventData eventData) { _dealEvent(EPosEventType.POINTER_ENTER, eventData); }
        public void OnPointerExit(PointerEventData eventData) { _dealEvent(EPosEventType.POINTER_EXIT, eventData); }
        public void OnPointerDown(PointerEventData eventData) { _dealEvent(EPosEventType.POINTER_DOWN, eventData); }
        public void OnPointerUp(PointerEventData eventData) { _dealEvent(EPosEventType.POINTER_UP, eventData); }
    }
}
