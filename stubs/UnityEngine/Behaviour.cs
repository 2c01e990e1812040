// Stand-in for the Unity engine (UnityEngine.dll): a component that can be enabled and disabled.
// Turning a MonoBehaviour on or off in an active object calls its OnEnable / OnDisable.
using System;

namespace UnityEngine
{
    public class Behaviour : Component
    {
        [SerializeField] bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value)
                    return;
                m_Enabled = value;
                EngineLoop._onEnabledChanged(this);
            }
        }

        public bool isActiveAndEnabled
        {
            get { return m_Enabled && !_m_bDestroyed && (object)_m_goGameObject != null && _m_goGameObject.activeInHierarchy; }
        }
    }
}
