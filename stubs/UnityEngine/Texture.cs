// Stand-in for the Unity engine (UnityEngine.dll): a texture. Nothing is drawn; a texture named in
// an asset bundle is a blank placeholder.
namespace UnityEngine
{
    public class Texture : Object
    {
        [SerializeField] internal int m_Width = 2;
        [SerializeField] internal int m_Height = 2;
        [SerializeField] TextureWrapMode m_WrapMode = TextureWrapMode.Repeat;

        public virtual int width { get { return m_Width; } }
        public virtual int height { get { return m_Height; } }

        public TextureWrapMode wrapMode { get { return m_WrapMode; } set { m_WrapMode = value; } }
    }
}
