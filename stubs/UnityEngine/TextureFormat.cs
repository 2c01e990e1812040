// Stand-in for the Unity engine (UnityEngine.dll): the pixel format of a texture.
namespace UnityEngine
{
    public enum TextureFormat
    {
        RGB24 = 3,
        RGBA32 = 4
    }
}
