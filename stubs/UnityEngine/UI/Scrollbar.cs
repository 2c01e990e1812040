// Stand-in for the Unity engine (UnityEngine.dll): a UI scrollbar.
namespace UnityEngine.UI
{
    public class Scrollbar : Selectable
    {
    }
}
