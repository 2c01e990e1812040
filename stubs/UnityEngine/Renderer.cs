// Stand-in for the Unity engine (UnityEngine.dll): the base of the renderers. Nothing is drawn;
// it holds its materials and sorting order.
namespace UnityEngine
{
    public class Renderer : Component
    {
        [SerializeField] Material[] m_Materials = new Material[0];
        [SerializeField] int m_SortingOrder = 0;

        public Material[] sharedMaterials
        {
            get { return (Material[])m_Materials.Clone(); }
            set { m_Materials = null == value ? new Material[0] : (Material[])value.Clone(); }
        }

        // The renderer's own copy of its first material, made on first use as in Unity.
        public Material material
        {
            get
            {
                if (m_Materials.Length == 0 || m_Materials[0] == null)
                    return null;
                if (!m_Materials[0].name.EndsWith(" (Instance)"))
                {
                    Material own = (Material)m_Materials[0]._cloneAsset();
                    own.name = m_Materials[0].name + " (Instance)";
                    m_Materials[0] = own;
                }
                return m_Materials[0];
            }
            set
            {
                if (m_Materials.Length == 0)
                    m_Materials = new Material[1];
                m_Materials[0] = value;
            }
        }

        public int sortingOrder { get { return m_SortingOrder; } set { m_SortingOrder = value; } }
    }
}
