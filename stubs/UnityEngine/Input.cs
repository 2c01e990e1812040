// Stand-in for the Unity engine (UnityEngine.dll): the input devices. The player here has a mouse
// and no touch screen and no gyroscope; the mouse is still and no button is held unless the one who
// drives the player (the tests) moves it and holds its left button (setMouse).
using System;

namespace UnityEngine
{
    public static class Input
    {
        internal static Vector3 _g_vMousePosition = Vector3.zero;
        internal static bool[] _g_aMouseButtons = new bool[3];
        internal static Gyroscope _g_gGyro = new Gyroscope();

        public static int touchCount { get { return 0; } }

        public static Touch GetTouch(int index)
        {
            throw new ArgumentException("Index out of bounds.");
        }

        public static Vector3 mousePosition { get { return _g_vMousePosition; } }

        public static Gyroscope gyro { get { return _g_gGyro; } }

        // The driver's hand: the mouse moved to the screen point, its left button held or let go.
        public static void setMouse(Vector2 position, bool leftButtonHeld)
        {
            _g_vMousePosition = new Vector3(position.x, position.y, 0f);
            _g_aMouseButtons[0] = leftButtonHeld;
        }

        // 0 left, 1 right, 2 middle.
        public static bool GetMouseButton(int button)
        {
            return button >= 0 && button < _g_aMouseButtons.Length && _g_aMouseButtons[button];
        }
    }
}
