// Stand-in for the Unity engine (UnityEngine.dll): a camera. Nothing is drawn; its projection
// between world and screen (Screen.width x Screen.height) is computed for an orthographic or a
// perspective camera.
using System;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        [SerializeField] bool m_Orthographic = false;
        [SerializeField] float m_OrthographicSize = 5f;
        [SerializeField] float m_FieldOfView = 60f;
        [SerializeField] float m_NearClipPlane = 0.3f;
        [SerializeField] float m_FarClipPlane = 1000f;

        public bool orthographic { get { return m_Orthographic; } set { m_Orthographic = value; } }
        public float orthographicSize { get { return m_OrthographicSize; } set { m_OrthographicSize = value; } }
        public float fieldOfView { get { return m_FieldOfView; } set { m_FieldOfView = value; } }
        public float nearClipPlane { get { return m_NearClipPlane; } set { m_NearClipPlane = value; } }
        public float farClipPlane { get { return m_FarClipPlane; } set { m_FarClipPlane = value; } }

        static float _aspect { get { return (float)Screen.width / Screen.height; } }

        // Half the height of the view at the given distance in front of the camera.
        float _halfHeight(float _distance)
        {
            return m_Orthographic ? m_OrthographicSize : _distance * (float)Math.Tan(m_FieldOfView * 0.5f * Mathf.Deg2Rad);
        }

        // Screen pixels (x, y) and the distance in front of the camera (z).
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Transform t = transform;
            Vector3 local = Quaternion.Inverse(t.rotation) * (position - t.position);
            float hh = _halfHeight(local.z);
            if (hh == 0f)
                return new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, local.z);
            float hw = hh * _aspect;
            return new Vector3((local.x / hw * 0.5f + 0.5f) * Screen.width,
                               (local.y / hh * 0.5f + 0.5f) * Screen.height,
                               local.z);
        }

        // The world point at screen pixels (x, y), position.z in front of the camera.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float hh = _halfHeight(position.z);
            float hw = hh * _aspect;
            Vector3 local = new Vector3((position.x / Screen.width - 0.5f) * 2f * hw,
                                        (position.y / Screen.height - 0.5f) * 2f * hh,
                                        position.z);
            Transform t = transform;
            return t.position + t.rotation * local;
        }

        // The ray from the near plane through the screen point.
        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 near = ScreenToWorldPoint(new Vector3(position.x, position.y, m_NearClipPlane));
            Vector3 far = ScreenToWorldPoint(new Vector3(position.x, position.y, m_FarClipPlane));
            return new Ray(near, far - near);
        }
    }
}
