// Stand-in for the Unity engine (UnityEngine.dll): a UI toggle. Turning one on in a group turns
// the group's others off (a toggle of a group that allows no switch-off stays on).

namespace UnityEngine.UI
{
    public class Toggle : Selectable
    {
        [SerializeField] bool m_IsOn;
        [SerializeField] ToggleGroup m_Group;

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
            }
        }
    }
}
