// Stand-in for the Unity engine (UnityEngine.dll): a box collider, a box of the given size around
// its centre in the object's own space (moved, turned and scaled with the object).
using System;

namespace UnityEngine
{
    public class BoxCollider : Collider
    {
        [SerializeField] Vector3 m_Center = Vector3.zero;
        [SerializeField] Vector3 m_Size = Vector3.one;

        public Vector3 center { get { return m_Center; } set { m_Center = value; } }
        public Vector3 size { get { return m_Size; } set { m_Size = value; } }

        // The ray in the box's space, met slab by slab; a ray starting inside meets nothing.
        internal override bool _raycast(Ray _ray, out float _distance)
        {
            _distance = 0f;
            Transform t = transform;
            Vector3 origin = t.InverseTransformPoint(_ray.origin);
            Vector3 dir = t.InverseTransformPoint(_ray.origin + _ray.direction) - origin;
            float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                float min = m_Center[i] - Math.Abs(m_Size[i]) * 0.5f;
                float max = m_Center[i] + Math.Abs(m_Size[i]) * 0.5f;
                if (Math.Abs(dir[i]) < 1E-09f)
                {
                    if (origin[i] < min || origin[i] > max)
                        return false;
                    continue;
                }
                float a = (min - origin[i]) / dir[i];
                float b = (max - origin[i]) / dir[i];
                enter = Math.Max(enter, Math.Min(a, b));
                exit = Math.Min(exit, Math.Max(a, b));
            }
            if (enter > exit || enter < 0f)
                return false;
            _distance = (t.TransformPoint(origin + dir * enter) - _ray.origin).magnitude;
            return true;
        }
    }
}
