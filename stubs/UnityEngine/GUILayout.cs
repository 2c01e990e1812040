// Stand-in for the Unity engine (UnityEngine.dll): the automatic-layout immediate-mode GUI.
// Nothing is drawn and no input comes (see GUI).
namespace UnityEngine
{
    public static class GUILayout
    {
        public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }

        public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }

        public static void Label(string text, params GUILayoutOption[] options) { }

        public static bool Button(string text, params GUILayoutOption[] options) { return false; }

        // The view is never scrolled: the position comes back unchanged.
        public static Vector2 BeginScrollView(Vector2 scrollPosition, bool alwaysShowHorizontal, bool alwaysShowVertical, params GUILayoutOption[] options)
        {
            return scrollPosition;
        }

        public static void EndScrollView() { }

        public static void BeginHorizontal(params GUILayoutOption[] options) { }

        public static void EndHorizontal() { }

        public static void BeginVertical(params GUILayoutOption[] options) { }

        public static void EndVertical() { }
    }
}
