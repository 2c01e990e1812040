// Stand-in for the Unity engine (UnityEngine.dll): a group of toggles of which at most one is on
// (always one, unless allowSwitchOff).
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ToggleGroup : UIBehaviour
    {
        [SerializeField] bool m_AllowSwitchOff = false;
        [System.NonSerialized] readonly List<Toggle> _m_lToggles = new List<Toggle>();

        public bool allowSwitchOff { get { return m_AllowSwitchOff; } set { m_AllowSwitchOff = value; } }

        /// <summary>
        /// Members are found on each use by scanning all Toggles under the root, inactive ones too;
        /// Unity keeps a list of registered toggles instead.
        /// </summary>
        List<Toggle> _members
        {
            get
            {
                _m_lToggles.Clear();
                Transform root = transform.root;
                foreach (Toggle t in root.gameObject.GetComponentsInChildren<Toggle>(true))
                {
                    if (t.group == this)
                        _m_lToggles.Add(t);
                }
                return _m_lToggles;
            }
        }

        internal void _notifyToggleOn(Toggle _on)
        {
            foreach (Toggle t in _members.ToArray())
            {
                if (t != _on && t.isOn)
                {
                    bool allow = m_AllowSwitchOff;
                    m_AllowSwitchOff = true;
                    t.isOn = false;
                    m_AllowSwitchOff = allow;
                }
            }
        }

        internal bool _isOnlyOn(Toggle _toggle)
        {
            foreach (Toggle t in _members)
            {
                if (t != _toggle && t.isOn)
                    return false;
            }
            return true;
        }
    }
}
