// Stand-in for the Unity engine (UnityEngine.dll): conversions between screen points and UI
// rectangles. With a camera, the screen point becomes that camera's ray and meets the rectangle's
// plane; without one (an overlay canvas), screen pixels are world units.
namespace UnityEngine
{
    /// <summary>
    /// Each query from a screen point to a rectangle goes through
    /// ScreenPointToWorldPointInRectangle. That method places the root canvases first, then meets
    /// the ray with the plane through rect.position that faces rect's back. A miss gives false and
    /// leaves the out value zero.
    /// </summary>
    public static class RectTransformUtility
    {
        static Ray _ray(Camera _cam, Vector2 _screenPoint)
        {
            if (_cam != null)
                return _cam.ScreenPointToRay(_screenPoint);
            return new Ray(new Vector3(_screenPoint.x, _screenPoint.y, -100f), Vector3.forward);
        }

        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
        {
            if (cam == null)
                return new Vector2(worldPoint.x, worldPoint.y);
            Vector3 s = cam.WorldToScreenPoint(worldPoint);
            return new Vector2(s.x, s.y);
        }

        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = Vector3.zero;
            Canvas._placeRootCanvases();
            Ray ray = _ray(cam, screenPoint);
            Plane plane = new Plane(rect.rotation * Vector3.back, rect.position);
            float enter;
            if (!plane.Raycast(ray, out enter))
                return false;
            worldPoint = ray.GetPoint(enter);
            return true;
        }

        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = Vector2.zero;
            Vector3 world;
            if (!ScreenPointToWorldPointInRectangle(rect, screenPoint, cam, out world))
                return false;
            Vector3 local = rect.InverseTransformPoint(world);
            localPoint = new Vector2(local.x, local.y);
            return true;
        }

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
        {
            Vector2 local;
            return ScreenPointToLocalPointInRectangle(rect, screenPoint, cam, out local) && rect.rect.Contains(local);
        }
    }
}
