// Stand-in for the Unity engine (UnityEngine.dll): a font. Nothing is drawn; a font named in an
// asset bundle is a placeholder.
namespace UnityEngine
{
    public sealed class Font : Object
    {
        // Unity renders the characters into the font's texture; there is none here.
        public void RequestCharactersInTexture(string characters)
        {
        }
    }
}
