// Stand-in for the Unity engine (UnityEngine.dll): a UI toggle. Changing isOn calls
// onValueChanged; turning one on in a group turns the group's others off; a click flips it
// (a toggle of a group that allows no switch-off stays on).
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Toggle : Selectable, IPointerClickHandler
    {
        [Serializable]
        public class ToggleEvent : UnityEvent<bool>
        {
        }

        [SerializeField] bool m_IsOn;
        [SerializeField] ToggleGroup m_Group;
        [SerializeField] ToggleEvent m_OnValueChanged = new ToggleEvent();

        public ToggleEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

        public ToggleGroup group
        {
            get { return m_Group; }
            set
            {
                m_Group = value;
                if (m_Group != null && m_IsOn)
                    m_Group._notifyToggleOn(this);
            }
        }

        public bool isOn
        {
            get { return m_IsOn; }
            set
            {
                if (m_IsOn == value)
                    return;
                if (!value && m_Group != null && !m_Group.allowSwitchOff && m_Group._isOnlyOn(this))
                    return;
                m_IsOn = value;
                if (m_IsOn && m_Group != null)
                    m_Group._notifyToggleOn(this);
                m_OnValueChanged.Invoke(m_IsOn);
            }
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (_acceptsPointer)
                isOn = !isOn;
        }
    }
}
