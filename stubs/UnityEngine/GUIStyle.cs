// Stand-in for the Unity engine (UnityEngine.dll): the look of an immediate-mode GUI element
// (held, never drawn).
namespace UnityEngine
{
    public sealed class GUIStyle
    {
        public GUIStyleState normal { get; set; } = new GUIStyleState();
        public int fontSize { get; set; }
    }

    public sealed class GUIStyleState
    {
        public Color textColor { get; set; }
    }
}
