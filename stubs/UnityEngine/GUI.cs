// Stand-in for the Unity engine (UnityEngine.dll): the immediate-mode GUI. Unity calls it from
// OnGUI to draw and read clicks; there is no screen or input here, so nothing is drawn and no
// button is ever clicked (the engine loop does not send OnGUI).
namespace UnityEngine
{
    public static class GUI
    {
        public static void Label(Rect position, string text) { }

        public static void Label(Rect position, string text, GUIStyle style) { }

        public static bool Button(Rect position, string text) { return false; }

        // No key is ever typed: the text comes back unchanged.
        public static string TextField(Rect position, string text) { return text; }
    }
}
