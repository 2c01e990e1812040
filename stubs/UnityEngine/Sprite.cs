// Stand-in for the Unity engine (UnityEngine.dll): a sprite (a picture from a texture). Nothing
// is drawn; a sprite named in an asset bundle is a blank placeholder.
namespace UnityEngine
{
    public sealed class Sprite : Object
    {
    }
}
