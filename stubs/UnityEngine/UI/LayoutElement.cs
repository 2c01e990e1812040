// Stand-in for the Unity engine (UnityEngine.dll): size hints for an automatic UI layout (there is
// no automatic layout here, so they are only held). -1 is a hint not set.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class LayoutElement : UIBehaviour
    {
        [SerializeField] float m_PreferredWidth = -1f;
        [SerializeField] float m_PreferredHeight = -1f;

        public float preferredWidth { get { return m_PreferredWidth; } set { m_PreferredWidth = value; } }

        public float preferredHeight { get { return m_PreferredHeight; } set { m_PreferredHeight = value; } }
    }
}
