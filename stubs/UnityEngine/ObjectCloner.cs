// Stand-in for the Unity engine (UnityEngine.dll): Object.Instantiate. A game object is copied
// with its children and components; each component's serialized fields (see SerializedMembers)
// are copied, and a reference to an object or component inside the copied hierarchy is pointed at
// its copy, as Unity does. Awake / OnEnable run once the whole copy is built.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class ObjectCloner
    {
        internal static Object clone(Object _original, Transform _parent, bool _worldPositionStays)
        {
            if (_original == null)
                throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = _original as GameObject;
            if ((object)srcGo == null && _original is Component)
                srcGo = ((Component)_original).gameObject;
            if ((object)srcGo == null)
                return _original._cloneAsset();

            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
            GameObject root = _build(srcGo, null, map, pairs);
            root.name = srcGo.name + "(Clone)";
            foreach (KeyValuePair<Component, Component> p in pairs)
                copyFields(p.Key, p.Value, map);

            Transform rt = root.transform;
            Transform srcT = srcGo.transform;
            if ((object)_parent != null)
            {
                rt._m_tParent = _parent;
                _parent._m_lChildren.Add(rt);
            }
            if ((object)_parent == null || _worldPositionStays)
            {
                rt.position = srcT.position;
                rt.rotation = srcT.rotation;
            }

            foreach (GameObject g in EngineLoop._subtree(root, false))
                foreach (Component c in g._m_lComponents)
                    if (c is MonoBehaviour)
                        EngineLoop._register((MonoBehaviour)c);
            if (root.activeInHierarchy)
                EngineLoop._onActiveChanged(root, true);
            return map[_original];
        }

        static GameObject _build(GameObject _src, Transform _parent, Dictionary<Object, Object> _map,
                                 List<KeyValuePair<Component, Component>> _pairs)
        {
            GameObject go = new GameObject(_src.name, false);
            go._setActiveNoMessage(_src.activeSelf);
            go.layer = _src.layer;
            go.tag = _src.tag;
            go.isStatic = _src.isStatic;
            _map[_src] = go;
            if (_src.transform is RectTransform)
                go.transform._replaceWith(new RectTransform());
            foreach (Component c in _src._m_lComponents)
            {
                if (c._m_bDestroyed)
                    continue;
                Component copy;
                if (c is Transform)
                    copy = go.transform;
                else
                {
                    copy = (Component)Activator.CreateInstance(c.GetType(), true);
                    go._attach(copy);
                }
                _map[c] = copy;
                _pairs.Add(new KeyValuePair<Component, Component>(c, copy));
            }
            if ((object)_parent != null)
            {
                go.transform._m_tParent = _parent;
                _parent._m_lChildren.Add(go.transform);
            }
            foreach (Transform child in _src.transform._m_lChildren)
                _build(child.gameObject, go.transform, _map, _pairs);
            return go;
        }

        // Copies the serialized fields of _src into _dst (same type).
        internal static void copyFields(object _src, object _dst, Dictionary<Object, Object> _map)
        {
            foreach (FieldInfo f in SerializedMembers.fields(_src.GetType()))
                f.SetValue(_dst, _copyValue(f.GetValue(_src), _map, 0));
        }

        static object _copyValue(object _v, Dictionary<Object, Object> _map, int _depth)
        {
            if (null == _v)
                return null;
            Object uo = _v as Object;
            if ((object)uo != null)
            {
                Object mapped;
                return _map.TryGetValue(uo, out mapped) ? mapped : uo;
            }
            Type t = _v.GetType();
            if (t.IsPrimitive || t.IsEnum || _v is string || (t.IsValueType && t.Assembly == typeof(Object).Assembly))
                return _v;
            if (_depth > 10)
                return null;
            if (t.IsArray)
            {
                Array src = (Array)_v;
                Array dst = Array.CreateInstance(t.GetElementType(), src.Length);
                for (int i = 0; i < src.Length; i++)
                    dst.SetValue(_copyValue(src.GetValue(i), _map, _depth + 1), i);
                return dst;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList dst = (IList)Activator.CreateInstance(t);
                foreach (object o in (IList)_v)
                    dst.Add(_copyValue(o, _map, _depth + 1));
                return dst;
            }
            object copy = SerializedMembers.create(t);
            foreach (FieldInfo f in SerializedMembers.fields(t))
                f.SetValue(copy, _copyValue(f.GetValue(_v), _map, _depth + 1));
            return copy;
        }
    }
}
