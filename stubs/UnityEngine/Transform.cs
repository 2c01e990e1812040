// Stand-in for the Unity engine (UnityEngine.dll): position, rotation and scale of an object and
// the hierarchy (parent, ordered children, Find by path). World values are computed from the
// local ones through the parents.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        [SerializeField] internal Vector3 m_LocalPosition = Vector3.zero;
        [SerializeField] internal Quaternion m_LocalRotation = Quaternion.identity;
        [SerializeField] internal Vector3 m_LocalScale = Vector3.one;
        [NonSerialized] internal Transform _m_tParent;
        [NonSerialized] internal List<Transform> _m_lChildren = new List<Transform>();

        internal Transform() { }

        public Vector3 localPosition { get { return _localPos; } set { _localPos = value; } }

        // A RectTransform keeps its anchored position instead (see there).
        internal virtual Vector3 _localPos { get { return m_LocalPosition; } set { m_LocalPosition = value; } }

        public Quaternion localRotation { get { return m_LocalRotation; } set { m_LocalRotation = value; } }

        public Vector3 localScale { get { return m_LocalScale; } set { m_LocalScale = value; } }

        public Vector3 localEulerAngles
        {
            get { return m_LocalRotation.eulerAngles; }
            set { m_LocalRotation = Quaternion.Euler(value); }
        }

        public Vector3 position
        {
            get { return (object)_m_tParent == null ? _localPos : _m_tParent.TransformPoint(_localPos); }
            set { _localPos = (object)_m_tParent == null ? value : _m_tParent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return (object)_m_tParent == null ? m_LocalRotation : _m_tParent.rotation * m_LocalRotation; }
            set { m_LocalRotation = (object)_m_tParent == null ? value : Quaternion.Inverse(_m_tParent.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        internal Vector3 lossyScale
        {
            get { return (object)_m_tParent == null ? m_LocalScale : Vector3.Scale(_m_tParent.lossyScale, m_LocalScale); }
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } }

        internal Vector3 TransformPoint(Vector3 position)
        {
            Vector3 p = _localPos + m_LocalRotation * Vector3.Scale(m_LocalScale, position);
            return (object)_m_tParent == null ? p : _m_tParent.TransformPoint(p);
        }

        internal Vector3 InverseTransformPoint(Vector3 position)
        {
            Vector3 p = (object)_m_tParent == null ? position : _m_tParent.InverseTransformPoint(position);
            p = Quaternion.Inverse(m_LocalRotation) * (p - _localPos);
            return new Vector3(_div(p.x, m_LocalScale.x), _div(p.y, m_LocalScale.y), _div(p.z, m_LocalScale.z));
        }

        static float _div(float _a, float _b) { return _b == 0f ? 0f : _a / _b; }

        public void Rotate(Vector3 eulers)
        {
            m_LocalRotation = m_LocalRotation * Quaternion.Euler(eulers);
        }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 dir = worldPosition - position;
            if (dir != Vector3.zero)
                rotation = Quaternion.LookRotation(dir);
        }

        // ------------------------------------------------------------------ hierarchy
        public Transform parent
        {
            get { return _m_tParent; }
            set { SetParent(value, true); }
        }

        internal Transform root
        {
            get
            {
                Transform t = this;
                while ((object)t._m_tParent != null)
                    t = t._m_tParent;
                return t;
            }
        }

        public int childCount { get { return _m_lChildren.Count; } }

        public Transform GetChild(int index) { return _m_lChildren[index]; }

        public IEnumerator GetEnumerator() { return new List<Transform>(_m_lChildren).GetEnumerator(); }

        public void SetParent(Transform parent)
        {
            SetParent(parent, true);
        }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if ((object)parent == (object)_m_tParent || _m_bDestroyed)
                return;
            for (Transform p = parent; (object)p != null; p = p._m_tParent)
            {
                if ((object)p == this)
                {
                    Debug.LogError("Cannot set the parent of '" + name + "' to its own child");
                    return;
                }
            }
            Vector3 worldPos = position;
            Quaternion worldRot = rotation;
            Vector3 worldScale = lossyScale;
            bool wasActive = gameObject.activeInHierarchy;

            if ((object)_m_tParent != null)
                _m_tParent._m_lChildren.Remove(this);
            _m_tParent = parent;
            if ((object)parent != null)
                parent._m_lChildren.Add(this);

            if (worldPositionStays)
            {
                position = worldPos;
                rotation = worldRot;
                Vector3 ps = (object)parent == null ? Vector3.one : parent.lossyScale;
                m_LocalScale = new Vector3(_div(worldScale.x, ps.x), _div(worldScale.y, ps.y), _div(worldScale.z, ps.z));
            }
            if (wasActive != gameObject.activeInHierarchy)
                EngineLoop._onActiveChanged(gameObject, !wasActive);
        }

        public int GetSiblingIndex()
        {
            // A root transform gives 0 here in this stub, unlike Unity, which gives its index
            // among the root objects of its scene.
            return (object)_m_tParent == null ? 0 : _m_tParent._m_lChildren.IndexOf(this);
        }

        public void SetSiblingIndex(int index)
        {
            // On a root transform this stub changes nothing, unlike Unity, which moves it within
            // the order of its scene's root objects.
            if ((object)_m_tParent == null)
                return;
            List<Transform> list = _m_tParent._m_lChildren;
            list.Remove(this);
            list.Insert(Math.Max(0, Math.Min(index, list.Count)), this);
        }

        public void SetAsFirstSibling() { SetSiblingIndex(0); }

        public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }

        // Finds a child by name, or a descendant by a path of names separated by '/'.
        public Transform Find(string n)
        {
            Transform cur = this;
            foreach (string part in n.Split('/'))
            {
                if (part.Length == 0)
                    continue;
                Transform next = null;
                foreach (Transform c in cur._m_lChildren)
                {
                    if (c.name == part)
                    {
                        next = c;
                        break;
                    }
                }
                if ((object)next == null)
                    return null;
                cur = next;
            }
            return cur;
        }

        // Puts _new in this transform's place (object, parent, sibling index, children, values).
        internal void _replaceWith(Transform _new)
        {
            GameObject go = gameObject;
            Vector3 local = _localPos;
            _new.m_LocalRotation = m_LocalRotation;
            _new.m_LocalScale = m_LocalScale;
            _new._m_tParent = _m_tParent;
            if ((object)_m_tParent != null)
                _m_tParent._m_lChildren[_m_tParent._m_lChildren.IndexOf(this)] = _new;
            _new._m_lChildren = _m_lChildren;
            foreach (Transform c in _m_lChildren)
                c._m_tParent = _new;
            _m_lChildren = new List<Transform>();
            _m_tParent = null;
            _new._m_goGameObject = go;
            go._m_lComponents[go._m_lComponents.IndexOf(this)] = _new;
            go._m_tTransform = _new;
            _new._localPos = local;
            _m_bDestroyed = true;
        }
    }
}
