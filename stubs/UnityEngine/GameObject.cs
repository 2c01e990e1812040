// Stand-in for the Unity engine (UnityEngine.dll): a game object, its components and its active
// state. Every object has a Transform (a RectTransform once one is asked for).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        [NonSerialized] internal List<Component> _m_lComponents = new List<Component>();
        [NonSerialized] internal Transform _m_tTransform;
        // A prefab loaded from an asset bundle: not in the scene, its scripts get no messages.
        [NonSerialized] internal bool _m_bIsAsset;
        [NonSerialized] bool _m_bActiveSelf = true;
        /// <summary>
        /// Any int is stored as the layer here, while Unity accepts only layers 0 to 31 and logs an
        /// error for others.
        /// </summary>
        [NonSerialized] int _m_iLayer = 0;
        [NonSerialized] bool _m_bIsStatic = false;
        [NonSerialized] string _m_sTag = "Untagged";

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, false) { }

        public GameObject(string name, params Type[] components) : this(name, false)
        {
            foreach (Type t in components)
                AddComponent(t);
        }

        internal GameObject(string _name, bool _isAsset)
        {
            this.name = _name;
            _m_bIsAsset = _isAsset;
            _m_tTransform = new Transform();
            _attach(_m_tTransform);
            if (!_m_bIsAsset)
                EngineLoop._registerGameObject(this);
        }

        public Transform transform { get { return _m_tTransform; } }

        public GameObject gameObject { get { return this; } }

        public int layer { get { return _m_iLayer; } set { _m_iLayer = value; } }

        public bool isStatic { get { return _m_bIsStatic; } set { _m_bIsStatic = value; } }

        /// <summary>
        /// Any string is taken as the tag here, and null becomes Untagged. Unity rejects a tag that
        /// is not defined in its tag list with an error.
        /// </summary>
        public string tag { get { return _m_sTag; } set { _m_sTag = value ?? "Untagged"; } }

        public bool activeSelf { get { return _m_bActiveSelf; } }

        public bool activeInHierarchy
        {
            get
            {
                if (_m_bDestroyed || !_m_bActiveSelf)
                    return false;
                Transform parent = _m_tTransform.parent;
                return (object)parent == null || parent.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (_m_bActiveSelf == value || _m_bDestroyed)
                return;
            bool was = activeInHierarchy;
            _m_bActiveSelf = value;
            if (was != activeInHierarchy)
                EngineLoop._onActiveChanged(this, !was);
        }

        internal void _setActiveNoMessage(bool _value) { _m_bActiveSelf = _value; }

        // The active object of that name in the scene; a name with '/' is a path of names from
        // an object (a leading '/': from a root object).
        public static GameObject Find(string name)
        {
            return EngineLoop._findActive(name);
        }

        // Calls the method named methodName (of any access, as Unity finds it) on every script of
        // this object, with value as its argument (or with none, when it takes none); an error
        // is logged when no script of an active object has it.
        public void SendMessage(string methodName, object value)
        {
            EngineLoop._sendMessage(this, methodName, value);
        }

        // ------------------------------------------------------------------ components
        internal void _attach(Component _c)
        {
            _c._m_goGameObject = this;
            _m_lComponents.Add(_c);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            if (_m_bDestroyed)
                return null;
            if (typeof(Transform).IsAssignableFrom(componentType))
            {
                if (componentType == typeof(RectTransform) && !(_m_tTransform is RectTransform))
                    _m_tTransform._replaceWith(new RectTransform());
                return _m_tTransform;
            }
            // Only the first type named by each RequireComponent is added here. Unity also adds
            // its second and third types.
            foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (null != req.m_Type0 && null == GetComponent(req.m_Type0))
                    AddComponent(req.m_Type0);
            }
            Component c = (Component)Activator.CreateInstance(componentType, true);
            SerializedMembers.initDefaults(c);
            _attach(c);
            EngineLoop._onComponentAdded(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in _m_lComponents)
            {
                if (c is T && !c._m_bDestroyed)
                    return (T)(object)c;
            }
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in _m_lComponents)
            {
                if (type.IsInstanceOfType(c) && !c._m_bDestroyed)
                    return c;
            }
            return null;
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            List<T> list = new List<T>();
            _collectInChildren(this, includeInactive, list, true);
            return list.Count > 0 ? list[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> list = new List<T>();
            _collectInChildren(this, includeInactive, list, false);
            return list.ToArray();
        }

        static bool _collectInChildren<T>(GameObject _go, bool _includeInactive, List<T> _list, bool _firstOnly)
        {
            if (!_includeInactive && !_go.activeInHierarchy)
                return false;
            foreach (Component c in _go._m_lComponents)
            {
                if (c is T && !c._m_bDestroyed)
                {
                    _list.Add((T)(object)c);
                    if (_firstOnly)
                        return true;
                }
            }
            foreach (Transform child in _go._m_tTransform._m_lChildren)
            {
                if (_collectInChildren(child.gameObject, _includeInactive, _list, _firstOnly) && _firstOnly)
                    return true;
            }
            return false;
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = _m_tTransform; (object)t != null; t = t.parent)
            {
                if (!t.gameObject.activeInHierarchy)
                    continue;
                T c = t.gameObject.GetComponent<T>();
                if (null != c)
                    return c;
            }
            return default(T);
        }
    }
}
