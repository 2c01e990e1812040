// Stand-in for the Unity engine (UnityEngine.dll): a size option of an immediate-mode GUI layout
// (nothing is laid out here, so it holds nothing).
namespace UnityEngine
{
    public sealed class GUILayoutOption
    {
    }
}
