// Stand-in for the Unity engine (UnityEngine.dll): a text or binary file from an asset bundle
// (its "text", or the bytes of its "file", in the bundle's view file).
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        [SerializeField] internal byte[] m_Bytes = new byte[0];

        public string text { get { return Encoding.UTF8.GetString(m_Bytes); } }

        public byte[] bytes { get { return m_Bytes; } }
    }
}
