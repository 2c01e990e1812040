// Stand-in for the Unity engine (UnityEngine.dll): the base of the UI controls; a control that is
// not interactable ignores the pointer.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour
    {
        [SerializeField] bool m_Interactable = true;

        public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }

        internal bool _acceptsPointer { get { return IsActive() && m_Interactable; } }
    }
}
