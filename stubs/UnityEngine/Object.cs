// Stand-in for the Unity engine (UnityEngine.dll): the base of every engine object. An object
// that was destroyed compares equal to null and converts to false, as in Unity.
using System;

namespace UnityEngine
{
    public class Object
    {
        static int _g_iNextInstanceId = 0;

        [NonSerialized] internal int _m_iInstanceId = System.Threading.Interlocked.Increment(ref _g_iNextInstanceId);
        [NonSerialized] internal bool _m_bDestroyed = false;
        [NonSerialized] internal bool _m_bDontDestroyOnLoad = false;
        [NonSerialized] string _m_sName = "";

        // A component's name is its game object's name.
        public string name
        {
            get { return _getName(); }
            set { _setName(value); }
        }

        internal virtual string _getName() { return _m_sName; }
        internal virtual void _setName(string _name) { _m_sName = _name ?? ""; }

        public override string ToString()
        {
            return (_m_bDestroyed ? "null" : name) + " (" + GetType().FullName + ")";
        }

        public override bool Equals(object _other)
        {
            Object other = _other as Object;
            if (null != _other && (object)other == null)
                return false;
            return _compare(this, other);
        }

        public override int GetHashCode() { return _m_iInstanceId; }

        static bool _compare(Object _a, Object _b)
        {
            bool aNull = (object)_a == null || _a._m_bDestroyed;
            bool bNull = (object)_b == null || _b._m_bDestroyed;
            if (aNull || bNull)
                return aNull && bNull;
            return ReferenceEquals(_a, _b);
        }

        public static bool operator ==(Object _a, Object _b) { return _compare(_a, _b); }
        public static bool operator !=(Object _a, Object _b) { return !_compare(_a, _b); }
        public static implicit operator bool(Object _o) { return !_compare(_o, null); }

        // A copy of an asset (texture, material, scriptable object...) for Instantiate.
        internal virtual Object _cloneAsset()
        {
            Object c = (Object)MemberwiseClone();
            c._m_iInstanceId = System.Threading.Interlocked.Increment(ref _g_iNextInstanceId);
            c._m_bDestroyed = false;
            c._m_sName = _m_sName + "(Clone)";
            return c;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)ObjectCloner.clone(original, null, false);
        }

        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            return (T)ObjectCloner.clone(original, parent, worldPositionStays);
        }

        // ------------------------------------------------------------------ Destroy
        // Destruction happens at the end of the current frame (or after t seconds).
        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            if (obj == null)
                return;
            EngineLoop._scheduleDestroy(obj, t);
        }

        public static void DestroyImmediate(Object obj)
        {
            if (obj == null)
                return;
            EngineLoop._destroyNow(obj);
        }

        // No scene is ever unloaded here; the mark is kept for the object's root.
        public static void DontDestroyOnLoad(Object target)
        {
            if (target == null)
                return;
            GameObject go = target as GameObject;
            if ((object)go == null && target is Component)
                go = ((Component)target).gameObject;
            if ((object)go != null)
                go.transform.root.gameObject._m_bDontDestroyOnLoad = true;
            else
                target._m_bDontDestroyOnLoad = true;
        }
    }
}
