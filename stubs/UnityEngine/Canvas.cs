// Stand-in for the Unity engine (UnityEngine.dll): a UI canvas. Nothing is drawn. A root canvas
// (one with no canvas above it) that is not in world space fills the screen as Unity places it:
// in ScreenSpaceCamera mode with a worldCamera it faces that camera at 100 units and is scaled to
// fill its view; otherwise it spans the screen in pixels (its world units are screen pixels). Its
// rect is the screen's size.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Canvas : Behaviour
    {
        static readonly List<Canvas> _g_lCanvases = new List<Canvas>();
        const float _PLANE_DISTANCE = 100f;

        [SerializeField] Camera m_Camera;
        [SerializeField] RenderMode m_RenderMode = RenderMode.ScreenSpaceOverlay;

        public Canvas()
        {
            lock (_g_lCanvases)
                _g_lCanvases.Add(this);
        }

        public Camera worldCamera
        {
            get { return m_Camera; }
            set { m_Camera = value; _placeRootCanvases(); }
        }

        public RenderMode renderMode
        {
            get { return m_RenderMode; }
            set { m_RenderMode = value; _placeRootCanvases(); }
        }

        public Rect pixelRect { get { return new Rect(0f, 0f, Screen.width, Screen.height); } }

        internal bool _drivesRect
        {
            get
            {
                if ((object)gameObject == null || m_RenderMode == RenderMode.WorldSpace)
                    return false;
                for (Transform p = transform.parent; (object)p != null; p = p.parent)
                {
                    if ((object)p.gameObject.GetComponent<Canvas>() != null)
                        return false;
                }
                return true;
            }
        }

        internal Vector2 _screenRectSize() { return new Vector2(Screen.width, Screen.height); }

        // Puts every root canvas in front of its camera (or over the screen).
        internal static void _placeRootCanvases()
        {
            Canvas[] all;
            lock (_g_lCanvases)
            {
                _g_lCanvases.RemoveAll(c => c._m_bDestroyed);
                all = _g_lCanvases.ToArray();
            }
            foreach (Canvas c in all)
            {
                if ((object)c.gameObject == null || c.gameObject._m_bIsAsset || !c._drivesRect)
                    continue;
                Transform t = c.transform;
                Camera cam = c.m_RenderMode == RenderMode.ScreenSpaceCamera ? c.m_Camera : null;
                float scale;
                if (cam != null)
                {
                    Transform ct = cam.transform;
                    t.rotation = ct.rotation;
                    t.position = ct.position + ct.forward * _PLANE_DISTANCE;
                    Vector3 top = cam.ScreenToWorldPoint(new Vector3(0f, Screen.height, _PLANE_DISTANCE));
                    Vector3 bottom = cam.ScreenToWorldPoint(new Vector3(0f, 0f, _PLANE_DISTANCE));
                    scale = (top - bottom).magnitude / Screen.height;
                }
                else
                {
                    t.rotation = Quaternion.identity;
                    t.position = new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0f);
                    scale = 1f;
                }
                Vector3 ps = (object)t.parent == null ? Vector3.one : t.parent.lossyScale;
                t.localScale = new Vector3(ps.x == 0f ? 0f : scale / ps.x, ps.y == 0f ? 0f : scale / ps.y, ps.z == 0f ? 0f : scale / ps.z);
            }
        }

        internal static void _reset()
        {
            lock (_g_lCanvases)
                _g_lCanvases.Clear();
        }
    }
}
