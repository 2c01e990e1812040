// Stand-in for the Unity engine (UnityEngine.dll): a UI graphic that a mask can clip.
namespace UnityEngine.UI
{
    public abstract class MaskableGraphic : Graphic
    {
    }
}
