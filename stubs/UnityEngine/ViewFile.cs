// Stand-in for the Unity engine (UnityEngine.dll): the contents of an asset bundle, read from a
// plain JSON view/data file (schema: README.md, "Views and data"). Each top-level key names an
// object of the bundle; its "type" makes it a prefab (a component type, or "GameObject"), a
// ScriptableObject (its field values given), or an asset (texture, sprite, material, font,
// audio or animation clip, text). A prefab's serialized GameObject/Component fields that the file
// leaves out get a new child object of the field's type, recursively, so windows have their
// parts. Art asked for by type (textures, sprites, materials, fonts, clips) that the file does not
// list is a blank placeholder. Objects are built on first load and kept.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    internal sealed class ViewFile
    {
        const int _MAX_DEPTH = 12;
        const int _MAX_OBJECTS = 5000;

        static readonly Dictionary<string, Type> _g_dTypes = new Dictionary<string, Type>();

        readonly string _m_sName;
        readonly Dictionary<string, JsonElement> _m_dEntries = new Dictionary<string, JsonElement>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, Object> _m_dLoaded = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);
        readonly List<Object> _m_lAll = new List<Object>();
        readonly HashSet<string> _m_hLoading = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        // What a prefab being built needs: its root, and the references by path to set once all
        // its objects exist.
        sealed class Build
        {
            public GameObject root;
            public bool prefab;
            public int objects;
            public readonly List<Action> deferred = new List<Action>();
        }

        ViewFile(string _name)
        {
            _m_sName = _name;
        }

        // The file's objects; null (with the error logged) when it is not a JSON object.
        internal static ViewFile parse(byte[] _bytes, string _name)
        {
            ViewFile vf = new ViewFile(_name);
            try
            {
                using (JsonDocument doc = JsonDocument.Parse(_bytes, new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true }))
                {
                    if (doc.RootElement.ValueKind != JsonValueKind.Object)
                        throw new JsonException("the file is not a JSON object");
                    foreach (JsonProperty p in doc.RootElement.EnumerateObject())
                        vf._m_dEntries[p.Name] = p.Value.Clone();
                }
            }
            catch (JsonException e)
            {
                Debug.LogError("Asset bundle " + _name + " is not a valid view file: " + e.Message);
                return null;
            }
            return vf;
        }

        // An empty file: Resources when there is no resources file.
        internal static ViewFile empty(string _name)
        {
            return new ViewFile(_name);
        }

        // ------------------------------------------------------------------ loading
        internal Object load(string _name, Type _type)
        {
            if (null == _type)
                _type = typeof(Object);
            string key = _entryKey(_name);
            if (null != key)
            {
                Object obj = _loadEntry(key);
                if (obj == null)
                    return null;
                if (_type.IsInstanceOfType(obj))
                    return obj;
                if (typeof(Component).IsAssignableFrom(_type) && obj is GameObject)
                    return ((GameObject)obj).GetComponent(_type);
                // Unity's AssetBundle.LoadAsset gives null when the bundle has no asset of that
                // name and type. Here, asking for an art type gets a blank placeholder even when
                // the name belongs to an entry of another type, such as a prefab.
                if (_isArt(_type))
                    return _placeholder(_name, _type);
                return null;
            }
            if (_isArt(_type))
                return _placeholder(_name, _type);
            return null;
        }

        internal Object[] loadAll(Type _type)
        {
            List<Object> list = new List<Object>();
            // Each entry is loaded with the asked type, so for an art type every entry that is not
            // of that type, prefabs included, adds a placeholder of its own; Unity's LoadAllAssets
            // returns only the assets that really are of the type.
            foreach (string name in new List<string>(_m_dEntries.Keys))
            {
                Object obj = load(name, _type);
                if (obj != null)
                    list.Add(obj);
            }
            return list.ToArray();
        }

        // Unload(true): every object loaded from the file goes.
        internal void destroyLoaded()
        {
            foreach (Object o in _m_lAll)
            {
                if (o != null)
                    EngineLoop._destroyNow(o);
            }
            _m_lAll.Clear();
            _m_dLoaded.Clear();
        }

        // The entry's key for a name as asked (also with a folder or an extension, as Unity
        // matches asset names).
        string _entryKey(string _name)
        {
            if (string.IsNullOrEmpty(_name))
                return null;
            if (_m_dEntries.ContainsKey(_name))
                return _name;
            string bare = Path.GetFileNameWithoutExtension(_name);
            return _m_dEntries.ContainsKey(bare) ? bare : null;
        }

        static bool _isArt(Type _t)
        {
            return _t == typeof(Texture) || _t == typeof(Texture2D) || _t == typeof(Sprite) || _t == typeof(Material)
                || _t == typeof(Font) || _t == typeof(AudioClip) || _t == typeof(AnimationClip);
        }

        Object _placeholder(string _name, Type _type)
        {
            string key = _name + "|" + _type.Name;
            Object obj;
            if (_m_dLoaded.TryGetValue(key, out obj) && obj != null)
                return obj;
            obj = _newAsset(_type == typeof(Texture) ? typeof(Texture2D) : _type, null);
            obj.name = Path.GetFileNameWithoutExtension(_name);
            _m_dLoaded[key] = obj;
            _m_lAll.Add(obj);
            return obj;
        }

        Object _loadEntry(string _key)
        {
            Object obj;
            if (_m_dLoaded.TryGetValue(_key, out obj) && obj != null)
                return obj;
            // An entry reached again while it is still being built, as when A's fields load B and
            // B's fields load A, logs an error and gives the inner reference null. Unity loads
            // such mutually referring assets of a bundle without error.
            if (!_m_hLoading.Add(_key))
            {
                Debug.LogError("Asset bundle " + _m_sName + ": object " + _key + " refers to itself");
                return null;
            }
            try
            {
                obj = _buildEntry(_key);
            }
            finally
            {
                _m_hLoading.Remove(_key);
            }
            if (obj != null)
            {
                _m_dLoaded[_key] = obj;
                _m_lAll.Add(obj);
            }
            return obj;
        }

        Object _buildEntry(string _key)
        {
            Object obj;
            JsonElement spec = _m_dEntries[_key];
            Type t = _typeOf(spec, null);
            if (null == t)
            {
                Debug.LogError("Asset bundle " + _m_sName + ": object " + _key + " has no known \"type\"");
                return null;
            }
            Build b = new Build();
            if (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))
            {
                b.prefab = true;
                GameObject root = new GameObject(_key, true);
                root.AddComponent(typeof(RectTransform));
                b.root = root;
                _setupObject(root, spec, t, b, 0);
                obj = root;
            }
            else if (typeof(Object).IsAssignableFrom(t))
            {
                obj = _buildAsset(t, spec, b, 0);
                if (obj != null)
                    obj.name = _key;
            }
            else
            {
                Debug.LogError("Asset bundle " + _m_sName + ": object " + _key + " has type " + t.FullName + ", which is no engine object");
                return null;
            }
            foreach (Action a in b.deferred)
                a();
            return obj;
        }

        // ------------------------------------------------------------------ types
        // A type by its full or bare name, the game's (Assembly-CSharp) first.
        internal static Type findType(string _name)
        {
            lock (_g_dTypes)
            {
                Type t;
                if (_g_dTypes.TryGetValue(_name, out t))
                    return t;
                t = null;
                // the engine's own load context: the game loaded beside this engine, not another copy
                Assembly[] all = System.Linq.Enumerable.ToArray(System.Runtime.Loader.AssemblyLoadContext.GetLoadContext(typeof(ViewFile).Assembly).Assemblies);
                Array.Sort(all, (a, b) => _rank(a).CompareTo(_rank(b)));
                foreach (Assembly asm in all)
                {
                    t = asm.GetType(_name, false);
                    if (null != t)
                        break;
                }
                if (null == t)
                {
                    foreach (Assembly asm in all)
                    {
                        if (asm.IsDynamic)
                            continue;
                        Type[] types;
                        try
                        {
                            types = asm.GetTypes();
                        }
                        catch (ReflectionTypeLoadException e)
                        {
                            types = e.Types;
                        }
                        foreach (Type c in types)
                        {
                            if (null != c && c.Name == _name && !c.IsNested)
                            {
                                t = c;
                                break;
                            }
                        }
                        if (null != t)
                            break;
                    }
                }
                _g_dTypes[_name] = t;
                return t;
            }
        }

        static int _rank(Assembly _a)
        {
            string n = _a.GetName().Name;
            if (n == "Assembly-CSharp")
                return 0;
            if (n == "UnityEngine")
                return 1;
            return n.StartsWith("System") || n.StartsWith("Microsoft") ? 3 : 2;
        }

        Type _typeOf(JsonElement _spec, Type _default)
        {
            JsonElement te;
            if (_spec.ValueKind != JsonValueKind.Object || !_spec.TryGetProperty("type", out te) || te.ValueKind != JsonValueKind.String)
                return _default;
            Type t = findType(te.GetString());
            if (null == t)
                Debug.LogError("Asset bundle " + _m_sName + ": no type named " + te.GetString());
            return t ?? _default;
        }

        static bool _isUnspecified(Type _t)
        {
            return _t.IsAbstract || _t.IsInterface || _t == typeof(Component) || _t == typeof(Behaviour) || _t == typeof(MonoBehaviour);
        }

        // ------------------------------------------------------------------ prefabs
        void _setupObject(GameObject _go, JsonElement _spec, Type _type, Build _b, int _depth)
        {
            JsonElement v;
            if (_spec.ValueKind == JsonValueKind.Object && _spec.TryGetProperty("active", out v) && (v.ValueKind == JsonValueKind.False || v.ValueKind == JsonValueKind.True))
                _go._setActiveNoMessage(v.GetBoolean());
            if (_spec.ValueKind == JsonValueKind.Object && _spec.TryGetProperty("transform", out v))
                _fill(_go.transform, v, _b, _go, _depth, false);
            if (_type != typeof(GameObject) && !_isUnspecified(_type))
            {
                Component main = _go.GetComponent(_type) ?? _go.AddComponent(_type);
                JsonElement fields = default(JsonElement);
                if (_spec.ValueKind == JsonValueKind.Object)
                    _spec.TryGetProperty("fields", out fields);
                _fill(main, fields, _b, _go, _depth, true);
            }
            if (_spec.ValueKind == JsonValueKind.Object && _spec.TryGetProperty("children", out v) && v.ValueKind == JsonValueKind.Array)
            {
                int i = 0;
                foreach (JsonElement c in v.EnumerateArray())
                    _newChild(typeof(GameObject), "child" + (i++), c, _go, _b, _depth);
            }
        }

        // A new child of _owner for a field of type _fieldType (its "type" may name a subtype);
        // the field's value (the object or its component).
        object _newChild(Type _fieldType, string _name, JsonElement _spec, GameObject _owner, Build _b, int _depth)
        {
            // A prefab here has limits that Unity prefabs lack. Objects nested 12 deep, or past
            // the 5000th made for one prefab, are left null, and only the first object over the
            // count logs the error.
            if (_depth >= _MAX_DEPTH)
                return null;
            if (++_b.objects > _MAX_OBJECTS)
            {
                if (_b.objects == _MAX_OBJECTS + 1)
                    Debug.LogError("Asset bundle " + _m_sName + ": " + _b.root.name + " would have more than " + _MAX_OBJECTS + " objects; the rest stay null");
                return null;
            }
            Type t = _typeOf(_spec, _fieldType);
            if (_fieldType != typeof(GameObject) && !_fieldType.IsAssignableFrom(t))
            {
                Debug.LogError("Asset bundle " + _m_sName + ": " + t.Name + " does not fit a field of type " + _fieldType.Name);
                return null;
            }
            if (_isUnspecified(t))
                return null;
            JsonElement n;
            string name = _spec.ValueKind == JsonValueKind.Object && _spec.TryGetProperty("name", out n) && n.ValueKind == JsonValueKind.String
                ? n.GetString() : _name;
            GameObject child = new GameObject(name, true);
            child.AddComponent(typeof(RectTransform));
            child.transform._m_tParent = _owner.transform;
            _owner.transform._m_lChildren.Add(child.transform);
            _setupObject(child, _spec, t, _b, _depth + 1);
            return _fieldType == typeof(GameObject) ? (object)child : child.GetComponent(_fieldType);
        }

        // The value of a left-out prefab field of object type: a new child, except that a field
        // of a game script type that the object or one above it already has points at that one.
        object _defaultChild(Type _fieldType, string _name, GameObject _owner, Build _b, int _depth)
        {
            if (_fieldType != typeof(GameObject))
            {
                if (_isUnspecified(_fieldType))
                    return null;
                for (Transform t = _owner.transform; (object)t != null && _fieldType.Assembly != typeof(Object).Assembly; t = t._m_tParent)
                {
                    Component c = t.gameObject.GetComponent(_fieldType);
                    if ((object)c != null)
                        return c;
                }
            }
            return _newChild(_fieldType, _name, default(JsonElement), _owner, _b, _depth);
        }

        // The object at a path under the prefab's root ("" or "." is the root), or its component
        // of the field's type (added when it has none).
        object _byPath(string _path, Type _fieldType, Build _b)
        {
            Transform t = _path == "" || _path == "." ? _b.root.transform : _b.root.transform.Find(_path);
            if ((object)t == null)
            {
                Debug.LogError("Asset bundle " + _m_sName + ": no object at " + _path + " in " + _b.root.name);
                return null;
            }
            if (_fieldType == typeof(GameObject))
                return t.gameObject;
            Component c = t.gameObject.GetComponent(_fieldType);
            if ((object)c == null && !_isUnspecified(_fieldType))
                c = t.gameObject.AddComponent(_fieldType);
            return c;
        }

        // ------------------------------------------------------------------ assets
        Object _newAsset(Type _t, JsonElement? _spec)
        {
            if (_t == typeof(Texture2D) || _t == typeof(Texture))
            {
                // No pixels are read: a texture's size comes from the entry's width and height
                // fields, or is 2 by 2 when they are missing. A texture loaded from a Unity bundle
                // carries its imported size and pixels.
                int w = 2, h = 2;
                JsonElement fields, v;
                if (_spec.HasValue && _spec.Value.ValueKind == JsonValueKind.Object && _spec.Value.TryGetProperty("fields", out fields) && fields.ValueKind == JsonValueKind.Object)
                {
                    if (fields.TryGetProperty("width", out v) && v.ValueKind == JsonValueKind.Number)
                        w = v.GetInt32();
                    if (fields.TryGetProperty("height", out v) && v.ValueKind == JsonValueKind.Number)
                        h = v.GetInt32();
                }
                return new Texture2D(w, h);
            }
            if (typeof(ScriptableObject).IsAssignableFrom(_t))
                return ScriptableObject.CreateInstance(_t);
            return (Object)SerializedMembers.create(_t);
        }

        Object _buildAsset(Type _t, JsonElement _spec, Build _b, int _depth)
        {
            if (_isUnspecified(_t) && _t != typeof(Texture))
            {
                Debug.LogError("Asset bundle " + _m_sName + ": cannot make an object of type " + _t.Name);
                return null;
            }
            Object obj = _newAsset(_t, _spec);
            JsonElement n;
            if (_spec.ValueKind == JsonValueKind.Object && _spec.TryGetProperty("name", out n) && n.ValueKind == JsonValueKind.String)
                obj.name = n.GetString();
            if (obj is TextAsset && _spec.ValueKind == JsonValueKind.Object)
            {
                JsonElement v;
                if (_spec.TryGetProperty("text", out v) && v.ValueKind == JsonValueKind.String)
                    ((TextAsset)obj).m_Bytes = Encoding.UTF8.GetBytes(v.GetString());
                else if (_spec.TryGetProperty("file", out v) && v.ValueKind == JsonValueKind.String)
                {
                    string path = Path.Combine(Application.streamingAssetsPath, v.GetString());
                    if (File.Exists(path))
                        ((TextAsset)obj).m_Bytes = File.ReadAllBytes(path);
                    else
                        Debug.LogError("Asset bundle " + _m_sName + ": no file " + path);
                }
                return obj;
            }
            if (obj is Texture2D)
                return obj;
            JsonElement fields = default(JsonElement);
            if (_spec.ValueKind == JsonValueKind.Object)
                _spec.TryGetProperty("fields", out fields);
            _fill(obj, fields, _b, null, _depth, false);
            return obj;
        }

        // ------------------------------------------------------------------ values
        // Sets the members of _target named in _fields; in a prefab (_prefabFields), the
        // serialized GameObject/Component fields of the game's classes left out get new
        // children, and left-out fields of serializable classes get an instance.
        void _fill(object _target, JsonElement _fields, Build _b, GameObject _owner, int _depth, bool _prefabFields)
        {
            Type tt = _target.GetType();
            HashSet<string> given = new HashSet<string>();
            if (_fields.ValueKind == JsonValueKind.Object)
            {
                foreach (JsonProperty p in _fields.EnumerateObject())
                {
                    Type mt;
                    Action<object> set = _member(_target, p.Name, out mt);
                    if (null == set)
                    {
                        Debug.LogWarning("Asset bundle " + _m_sName + ": " + tt.Name + " has no field " + p.Name);
                        continue;
                    }
                    given.Add(p.Name);
                    _assign(set, mt, p.Value, _b, _owner, p.Name, _depth);
                }
            }
            if (!_prefabFields || null == _owner)
                return;
            foreach (FieldInfo f in SerializedMembers.fields(tt))
            {
                if (given.Contains(f.Name) || f.DeclaringType.Assembly == typeof(Object).Assembly)
                    continue;
                Type ft = f.FieldType;
                if (ft == typeof(GameObject) || typeof(Component).IsAssignableFrom(ft))
                {
                    if (f.GetValue(_target) == null)
                        f.SetValue(_target, _defaultChild(ft, f.Name, _owner, _b, _depth));
                }
                else if (!ft.IsValueType && SerializedMembers.isNestedValue(ft) && _depth < _MAX_DEPTH)
                {
                    object nested = f.GetValue(_target) ?? SerializedMembers.create(ft);
                    _fill(nested, default(JsonElement), _b, _owner, _depth + 1, true);
                    f.SetValue(_target, nested);
                }
            }
        }

        // The setter of a member named _name: a serialized field, a public settable property,
        // or the engine's own m_Name field.
        static Action<object> _member(object _target, string _name, out Type _type)
        {
            Type t = _target.GetType();
            foreach (FieldInfo f in SerializedMembers.fields(t))
            {
                if (f.Name == _name)
                {
                    _type = f.FieldType;
                    return v => f.SetValue(_target, v);
                }
            }
            PropertyInfo pi = t.GetProperty(_name, BindingFlags.Instance | BindingFlags.Public);
            if (null != pi && pi.CanWrite && null != pi.GetSetMethod())
            {
                _type = pi.PropertyType;
                return v => pi.SetValue(_target, v);
            }
            string engineName = "m_" + char.ToUpperInvariant(_name[0]) + _name.Substring(1);
            foreach (FieldInfo f in SerializedMembers.fields(t))
            {
                if (f.Name == engineName)
                {
                    _type = f.FieldType;
                    return v => f.SetValue(_target, v);
                }
            }
            _type = null;
            return null;
        }

        // Converts the JSON value to the member's type and sets it (a reference by path is set
        // once the prefab is complete).
        void _assign(Action<object> _set, Type _t, JsonElement _v, Build _b, GameObject _owner, string _name, int _depth)
        {
            if (_v.ValueKind == JsonValueKind.Null)
            {
                _set(_t.IsValueType ? Activator.CreateInstance(_t) : null);
                return;
            }
            try
            {
                if (_t == typeof(GameObject) || typeof(Component).IsAssignableFrom(_t))
                {
                    if (_v.ValueKind == JsonValueKind.String)
                    {
                        string s = _v.GetString();
                        if (s.StartsWith("@") || !_b.prefab)
                            _set(load(s.TrimStart('@'), _t));
                        else
                            _b.deferred.Add(() => _set(_byPath(s, _t, _b)));
                    }
                    else if (_b.prefab && null != _owner)
                        _set(_newChild(_t, _name, _v, _owner, _b, _depth));
                    else
                        Debug.LogError("Asset bundle " + _m_sName + ": " + _name + " can only name an object of the bundle");
                    return;
                }
                if (typeof(Object).IsAssignableFrom(_t))
                {
                    if (_v.ValueKind == JsonValueKind.String)
                        _set(load(_v.GetString(), _t));
                    else
                        _set(_buildAsset(_typeOf(_v, _t), _v, _b, _depth + 1));
                    return;
                }
                if (_t.IsArray || (_t.IsGenericType && _t.GetGenericTypeDefinition() == typeof(List<>)))
                {
                    Type et = _t.IsArray ? _t.GetElementType() : _t.GetGenericArguments()[0];
                    int count = _v.GetArrayLength();
                    IList list = _t.IsArray ? (IList)Array.CreateInstance(et, count) : (IList)Activator.CreateInstance(_t);
                    int i = 0;
                    foreach (JsonElement e in _v.EnumerateArray())
                    {
                        int idx = i++;
                        if (!_t.IsArray)
                            list.Add(et.IsValueType ? Activator.CreateInstance(et) : null);
                        _assign(o => list[idx] = o, et, e, _b, _owner, _name + idx, _depth + 1);
                    }
                    _set(list);
                    return;
                }
                _set(_plain(_t, _v, _b, _owner, _depth));
            }
            catch (Exception e) when (e is InvalidOperationException || e is FormatException || e is ArgumentException || e is OverflowException)
            {
                Debug.LogError("Asset bundle " + _m_sName + ": bad value for " + _name + " (" + _t.Name + "): " + _v.GetRawText());
            }
        }

        object _plain(Type _t, JsonElement _v, Build _b, GameObject _owner, int _depth)
        {
            if (_t == typeof(string))
                return _v.ValueKind == JsonValueKind.String ? _v.GetString() : _v.GetRawText();
            if (_t == typeof(bool))
                return _v.GetBoolean();
            if (_t.IsEnum)
                return _v.ValueKind == JsonValueKind.String ? Enum.Parse(_t, _v.GetString(), true) : Enum.ToObject(_t, _v.GetInt64());
            if (_t == typeof(float) || _t == typeof(double))
                return Convert.ChangeType(_v.GetDouble(), _t);
            if (_t.IsPrimitive)
                return Convert.ChangeType(_t == typeof(ulong) ? (object)_v.GetUInt64() : _v.GetInt64(), _t);
            if (_v.ValueKind == JsonValueKind.Array)
            {
                float[] a = new float[_v.GetArrayLength()];
                int i = 0;
                foreach (JsonElement e in _v.EnumerateArray())
                    a[i++] = (float)e.GetDouble();
                float at(int _i, float _d) { return _i < a.Length ? a[_i] : _d; }
                if (_t == typeof(Vector2))
                    return new Vector2(at(0, 0f), at(1, 0f));
                if (_t == typeof(Vector3))
                    return new Vector3(at(0, 0f), at(1, 0f), at(2, 0f));
                if (_t == typeof(Quaternion))
                    return a.Length == 3 ? Quaternion.Euler(a[0], a[1], a[2]) : new Quaternion(at(0, 0f), at(1, 0f), at(2, 0f), at(3, 1f));
                if (_t == typeof(Color))
                    return new Color(at(0, 0f), at(1, 0f), at(2, 0f), at(3, 1f));
                if (_t == typeof(Color32))
                    return new Color32((byte)at(0, 0f), (byte)at(1, 0f), (byte)at(2, 0f), (byte)at(3, 255f));
                if (_t == typeof(Rect))
                    return new Rect(at(0, 0f), at(1, 0f), at(2, 0f), at(3, 0f));
                throw new InvalidOperationException("an array does not fit " + _t.Name);
            }
            // A serializable class or struct, from an object of its fields.
            object obj = SerializedMembers.create(_t);
            if (_t.IsValueType)
            {
                object boxed = obj;
                foreach (JsonProperty p in _v.EnumerateObject())
                {
                    Type mt;
                    Action<object> set = _member(boxed, p.Name, out mt);
                    if (null != set)
                        _assign(set, mt, p.Value, _b, _owner, p.Name, _depth + 1);
                }
                return boxed;
            }
            SerializedMembers.initDefaults(obj);
            _fill(obj, _v, _b, _owner, _depth + 1, _b.prefab);
            return obj;
        }
    }
}
