// Stand-in for the Unity engine (UnityEngine.dll): how a texture repeats beyond its edge.
namespace UnityEngine
{
    public enum TextureWrapMode
    {
        Repeat = 0,
        Clamp = 1
    }
}
