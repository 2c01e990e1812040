// Stand-in for the Unity engine (UnityEngine.dll): a component attached to a GameObject.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        [NonSerialized] internal GameObject _m_goGameObject;

        public GameObject gameObject { get { return _m_goGameObject; } }

        public Transform transform { get { return (object)_m_goGameObject == null ? null : _m_goGameObject.transform; } }

        internal override string _getName() { return (object)_m_goGameObject == null ? base._getName() : _m_goGameObject.name; }
        internal override void _setName(string _name)
        {
            if ((object)_m_goGameObject == null)
                base._setName(_name);
            else
                _m_goGameObject.name = _name;
        }

        public T GetComponent<T>() { return _m_goGameObject.GetComponent<T>(); }
        public T[] GetComponentsInChildren<T>() { return _m_goGameObject.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return _m_goGameObject.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return _m_goGameObject.GetComponentInParent<T>(); }
    }
}
