// Stand-in for the Unity engine (UnityEngine.dll): the base of the drawn UI elements. Nothing is
// drawn; it holds its colour and material (the shared default UI material when none is set).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UIBehaviour
    {
        static Material _g_mDefaultMaterial;

        [SerializeField] Color m_Color = Color.white;
        [SerializeField] protected Material m_Material;

        public virtual Color color { get { return m_Color; } set { m_Color = value; } }

        public virtual Material material
        {
            get
            {
                if (m_Material != null)
                    return m_Material;
                if (_g_mDefaultMaterial == null)
                    _g_mDefaultMaterial = new Material { name = "Default UI Material" };
                return _g_mDefaultMaterial;
            }
            set { m_Material = value; }
        }

        public RectTransform rectTransform { get { return transform as RectTransform; } }

        // Unity rebuilds the element's material or mesh before drawing; nothing is drawn here.
        public virtual void SetMaterialDirty()
        {
        }

        public virtual void SetVerticesDirty()
        {
        }

        protected virtual void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
        }
    }
}
