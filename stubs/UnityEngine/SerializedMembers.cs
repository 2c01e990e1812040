// Stand-in for the Unity engine (UnityEngine.dll): which fields Unity serializes (copied by
// Instantiate, filled from view files): instance fields that are public or [SerializeField], not
// [NonSerialized], readonly or const, of a serializable type (number, bool, enum, string, engine
// object reference, engine value type, [Serializable] class or struct of the game, or an array or
// List<T> of those).
using System;
using System.Collections.Generic;
using System.Reflection;

// Unity's rules use the [NonSerialized] and [Serializable] marks, which .NET reports as obsolete.
#pragma warning disable SYSLIB0050

namespace UnityEngine
{
    internal static class SerializedMembers
    {
        static readonly Dictionary<Type, List<FieldInfo>> _g_dFields = new Dictionary<Type, List<FieldInfo>>();

        // Base classes' fields first, as Unity lays them out.
        internal static List<FieldInfo> fields(Type _t)
        {
            lock (_g_dFields)
            {
                List<FieldInfo> list;
                if (_g_dFields.TryGetValue(_t, out list))
                    return list;
                list = new List<FieldInfo>();
                Stack<Type> chain = new Stack<Type>();
                for (Type c = _t; null != c && c != typeof(object) && c != typeof(Object); c = c.BaseType)
                    chain.Push(c);
                while (chain.Count > 0)
                {
                    foreach (FieldInfo f in chain.Pop().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.IsNotSerialized || f.IsInitOnly || f.IsLiteral)
                            continue;
                        if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false))
                            continue;
                        if (!isSerializableType(f.FieldType, true))
                            continue;
                        list.Add(f);
                    }
                }
                _g_dFields[_t] = list;
                return list;
            }
        }

        internal static bool isSerializableType(Type _t, bool _allowCollection)
        {
            if (_t.IsPrimitive || _t.IsEnum || _t == typeof(string))
                return true;
            if (typeof(Object).IsAssignableFrom(_t))
                return true;
            if (_allowCollection && _t.IsArray && _t.GetArrayRank() == 1)
                return isSerializableType(_t.GetElementType(), false);
            if (_allowCollection && _t.IsGenericType && _t.GetGenericTypeDefinition() == typeof(List<>))
                return isSerializableType(_t.GetGenericArguments()[0], false);
            if (_t.IsGenericType || _t.IsAbstract || _t.IsInterface || typeof(Delegate).IsAssignableFrom(_t))
                return false;
            if (_t.Assembly == typeof(object).Assembly)
                return false;
            bool marked = (_t.Attributes & TypeAttributes.Serializable) != 0;
            if (_t.Assembly == typeof(Object).Assembly)
                return _t.IsValueType || marked;
            return marked;
        }

        // A plain (non engine object) value that Unity copies by value: a [Serializable] class or
        // a struct holding fields.
        internal static bool isNestedValue(Type _t)
        {
            return !_t.IsPrimitive && !_t.IsEnum && _t != typeof(string) && !typeof(Object).IsAssignableFrom(_t)
                   && !_t.IsArray && !(_t.IsGenericType && _t.GetGenericTypeDefinition() == typeof(List<>));
        }

        // What Unity's serializer gives a new script or data object: a serialized string left null
        // is empty, an array or list is empty, a [Serializable] class has an instance (filled the
        // same way).
        internal static void initDefaults(object _target)
        {
            _initDefaults(_target, 0);
        }

        static void _initDefaults(object _target, int _depth)
        {
            foreach (FieldInfo f in fields(_target.GetType()))
            {
                if (f.GetValue(_target) != null || f.FieldType.IsValueType)
                    continue;
                Type t = f.FieldType;
                if (t == typeof(string))
                    f.SetValue(_target, "");
                else if (t.IsArray)
                    f.SetValue(_target, Array.CreateInstance(t.GetElementType(), 0));
                else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
                    f.SetValue(_target, Activator.CreateInstance(t));
                else if (isNestedValue(t) && _depth < 10)
                {
                    object nested = create(t);
                    _initDefaults(nested, _depth + 1);
                    f.SetValue(_target, nested);
                }
            }
        }

        // A new instance of a serializable class, with its field initialisers run when it has a
        // parameterless constructor.
        internal static object create(Type _t)
        {
            if (_t.IsValueType)
                return Activator.CreateInstance(_t);
            ConstructorInfo ctor = _t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (null != ctor)
                return ctor.Invoke(null);
            return System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(_t);
        }
    }
}
