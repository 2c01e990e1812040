// Stand-in for the Unity engine (UnityEngine.dll): the player's frame loop, which the start
// program and the tests drive. Each frame: the clock advances, Start for scripts that have not
// started, Update, coroutines, LateUpdate, coroutines waiting for the end of the frame, then the
// objects destroyed during the frame go. Awake and OnEnable come when a script is added to (or
// instantiated in, or activates with) an active object. Messages are found by name through
// reflection, as Unity finds them; an exception in one is logged and the loop goes on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public static class EngineLoop
    {
        sealed class Messages
        {
            public MethodInfo awake, onEnable, start, update, lateUpdate, onDisable, onDestroy;
            public MethodInfo onApplicationQuit;
        }

        sealed class PendingDestroy
        {
            public Object obj;
            public float time;
        }

        static readonly List<GameObject> _g_lObjects = new List<GameObject>();
        static readonly List<MonoBehaviour> _g_lBehaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> _g_lCoroutines = new List<Coroutine>();
        static readonly List<PendingDestroy> _g_lPendingDestroy = new List<PendingDestroy>();
        static readonly Dictionary<Type, Messages> _g_dMessages = new Dictionary<Type, Messages>();
        static volatile bool _g_bStopRequested = false;
        static volatile bool _g_bQuitRequested = false;
        static bool _g_bQuitDone = false;
        static int _g_iMainThread = 0;

        // The thread that runs the frames (before the first frame: any thread).
        internal static bool _isMainThread
        {
            get { return _g_iMainThread == 0 || _g_iMainThread == Environment.CurrentManagedThreadId; }
        }

        // ------------------------------------------------------------------ driving the loop
        // Runs one frame of deltaSeconds.
        public static void runFrame(float deltaSeconds)
        {
            _g_iMainThread = Environment.CurrentManagedThreadId;
            Time._advance(deltaSeconds);
            Canvas._placeRootCanvases();

            foreach (MonoBehaviour mb in _g_lBehaviours.ToArray())
            {
                if (!mb._m_bStarted && mb._m_bAwoken && mb.isActiveAndEnabled)
                {
                    mb._m_bStarted = true;
                    IEnumerator routine = _send(mb, _messages(mb).start, null) as IEnumerator;
                    if (null != routine)
                        mb.StartCoroutine(routine);
                }
            }
            foreach (MonoBehaviour mb in _g_lBehaviours.ToArray())
            {
                if (mb._m_bStarted && mb.isActiveAndEnabled)
                    _send(mb, _messages(mb).update, null);
            }
            _runCoroutines(false);
            foreach (MonoBehaviour mb in _g_lBehaviours.ToArray())
            {
                if (mb._m_bStarted && mb.isActiveAndEnabled)
                    _send(mb, _messages(mb).lateUpdate, null);
            }
            _runCoroutines(true);
            _runDestroys();

            if (_g_bQuitRequested && !_g_bQuitDone)
            {
                _g_bQuitDone = true;
                _broadcast(m => m.onApplicationQuit, null);
                _g_bStopRequested = true;
            }
        }

        // Runs frames of deltaSeconds until maxFrames have run, Application.Quit was called or
        // requestStop; returns the number of frames run.
        public static int run(int maxFrames, float deltaSeconds)
        {
            _g_bStopRequested = _g_bQuitDone;
            int frames = 0;
            while (frames < maxFrames && !_g_bStopRequested)
            {
                runFrame(deltaSeconds);
                frames++;
            }
            return frames;
        }

        // Runs frames in real time, paced by Application.targetFrameRate (60 when unset), until
        // Application.Quit or requestStop.
        public static void runRealTime()
        {
            _g_bStopRequested = _g_bQuitDone;
            Stopwatch watch = Stopwatch.StartNew();
            double last = 0;
            while (!_g_bStopRequested)
            {
                int fps = Application.targetFrameRate > 0 ? Application.targetFrameRate : 60;
                double now = watch.Elapsed.TotalSeconds;
                double wait = last + 1.0 / fps - now;
                if (wait > 0)
                {
                    Thread.Sleep(TimeSpan.FromSeconds(wait));
                    now = watch.Elapsed.TotalSeconds;
                }
                runFrame((float)(now - last));
                last = now;
            }
        }

        // Ends run / runRealTime after the current frame (from any thread).
        public static void requestStop()
        {
            _g_bStopRequested = true;
        }

        // Back to a fresh start (for tests): every object is dropped without messages (it compares
        // equal to null afterwards), the clock, loaded asset bundles and coroutines are cleared;
        // persistentDataPath is the folder given (null: the default one) and PlayerPrefs are read
        // again from there.
        public static void reset(string persistentDataPath = null)
        {
            _g_iMainThread = 0;
            foreach (GameObject go in _g_lObjects)
                _markDestroyed(go);
            _g_lObjects.Clear();
            _g_lBehaviours.Clear();
            _g_lCoroutines.Clear();
            _g_lPendingDestroy.Clear();
            _g_bStopRequested = false;
            _g_bQuitRequested = false;
            _g_bQuitDone = false;
            Time._reset();
            Input._g_vMousePosition = Vector3.zero;
            Input._g_aMouseButtons = new bool[3];
            Input._g_gGyro = new Gyroscope();
            Application.targetFrameRate = -1;
            Application._setPersistentDataPath(persistentDataPath);
            PlayerPrefs._reset();
            AssetBundle._reset();
            Resources._reset();
            Canvas._reset();
            Screen._reset();
        }

        internal static void _requestQuit()
        {
            _g_bQuitRequested = true;
        }

        // ------------------------------------------------------------------ messages
        static Messages _messages(MonoBehaviour _mb)
        {
            Type t = _mb.GetType();
            Messages m;
            lock (_g_dMessages)
            {
                if (_g_dMessages.TryGetValue(t, out m))
                    return m;
            }
            m = new Messages();
            m.awake = _find(t, "Awake", Type.EmptyTypes);
            m.onEnable = _find(t, "OnEnable", Type.EmptyTypes);
            m.start = _find(t, "Start", Type.EmptyTypes);
            m.update = _find(t, "Update", Type.EmptyTypes);
            m.lateUpdate = _find(t, "LateUpdate", Type.EmptyTypes);
            m.onDisable = _find(t, "OnDisable", Type.EmptyTypes);
            m.onDestroy = _find(t, "OnDestroy", Type.EmptyTypes);
            m.onApplicationQuit = _find(t, "OnApplicationQuit", Type.EmptyTypes);
            lock (_g_dMessages)
                _g_dMessages[t] = m;
            return m;
        }

        // The method of that name declared nearest the script's own class, of any access.
        internal static MethodInfo _find(Type _t, string _name, Type[] _params)
        {
            for (Type c = _t; null != c && c != typeof(MonoBehaviour); c = c.BaseType)
            {
                MethodInfo mi = c.GetMethod(_name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly,
                                            null, _params, null);
                if (null != mi)
                    return mi;
            }
            return null;
        }

        static object _send(MonoBehaviour _mb, MethodInfo _method, object[] _args)
        {
            if (null == _method || _mb._m_bDestroyed)
                return null;
            try
            {
                return _method.Invoke(_mb, _args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
                return null;
            }
        }

        static void _broadcast(Func<Messages, MethodInfo> _which, object[] _args)
        {
            foreach (MonoBehaviour mb in _g_lBehaviours.ToArray())
            {
                if (mb.isActiveAndEnabled)
                    _send(mb, _which(_messages(mb)), _args);
            }
        }

        internal static void _sendMessage(GameObject _go, string _method, object _value)
        {
            bool received = false;
            if (_go.activeInHierarchy)
            {
                foreach (Component c in _go._m_lComponents.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if ((object)mb == null || mb._m_bDestroyed)
                        continue;
                    MethodInfo mi = _find(mb.GetType(), _method, new Type[] { null == _value ? typeof(object) : _value.GetType() });
                    object[] args = new object[] { _value };
                    if (null == mi)
                    {
                        mi = _find(mb.GetType(), _method, Type.EmptyTypes);
                        args = null;
                    }
                    if (null == mi)
                        continue;
                    received = true;
                    _send(mb, mi, args);
                }
            }
            if (!received)
                Debug.LogError("SendMessage " + _method + " has no receiver!");
        }

        // ------------------------------------------------------------------ objects
        internal static GameObject _findActive(string _name)
        {
            if (string.IsNullOrEmpty(_name))
                return null;
            bool fromRoot = _name.StartsWith("/");
            string[] path = _name.TrimStart('/').Split('/');
            foreach (GameObject go in _g_lObjects)
            {
                if (go._m_bDestroyed || go.name != path[path.Length - 1] || !go.activeInHierarchy)
                    continue;
                Transform t = go.transform;
                int i = path.Length - 2;
                for (; i >= 0 && (object)t._m_tParent != null; i--)
                {
                    t = t._m_tParent;
                    if (t.name != path[i])
                        break;
                }
                if (i < 0 && (!fromRoot || (object)t._m_tParent == null))
                    return go;
            }
            return null;
        }

        // The objects of the scene (destroyed ones may stay until the frame's end).
        internal static List<GameObject> _sceneObjects { get { return _g_lObjects; } }

        internal static void _registerGameObject(GameObject _go)
        {
            _g_lObjects.Add(_go);
        }

        internal static void _onComponentAdded(Component _c)
        {
            MonoBehaviour mb = _c as MonoBehaviour;
            if ((object)mb == null || _c.gameObject._m_bIsAsset)
                return;
            _register(mb);
            if (_c.gameObject.activeInHierarchy)
                _awakeAndEnable(mb);
        }

        internal static void _register(MonoBehaviour _mb)
        {
            if (_mb._m_bRegistered)
                return;
            _mb._m_bRegistered = true;
            _g_lBehaviours.Add(_mb);
        }

        static void _awakeAndEnable(MonoBehaviour _mb)
        {
            if (_mb._m_bDestroyed)
                return;
            if (!_mb._m_bAwoken)
            {
                _mb._m_bAwoken = true;
                _send(_mb, _messages(_mb).awake, null);
            }
            if (_mb.enabled && !_mb._m_bEnableCalled && !_mb._m_bDestroyed && _mb.gameObject.activeInHierarchy)
            {
                _mb._m_bEnableCalled = true;
                _send(_mb, _messages(_mb).onEnable, null);
            }
        }

        static void _disable(MonoBehaviour _mb)
        {
            if (!_mb._m_bEnableCalled)
                return;
            _mb._m_bEnableCalled = false;
            _send(_mb, _messages(_mb).onDisable, null);
        }

        // The object (and those of its children that are active themselves) went active or
        // inactive in the hierarchy.
        internal static void _onActiveChanged(GameObject _go, bool _active)
        {
            if (_go._m_bIsAsset)
                return;
            foreach (GameObject g in _subtree(_go, true))
            {
                if (g.activeInHierarchy != _active)
                    continue;
                foreach (Component c in g._m_lComponents.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if ((object)mb == null)
                        continue;
                    if (_active)
                    {
                        _register(mb);
                        _awakeAndEnable(mb);
                    }
                    else
                    {
                        _disable(mb);
                        _stopCoroutines(mb);
                    }
                }
            }
        }

        internal static void _onEnabledChanged(Behaviour _b)
        {
            MonoBehaviour mb = _b as MonoBehaviour;
            if ((object)mb == null || !mb._m_bRegistered || !mb._m_bAwoken || mb._m_bDestroyed || !mb.gameObject.activeInHierarchy)
                return;
            if (mb.enabled)
                _awakeAndEnable(mb);
            else
                _disable(mb);
        }

        // The object and its descendants, parents first; with _onlyActiveSelf the children that
        // are inactive themselves (and theirs) are left out.
        internal static List<GameObject> _subtree(GameObject _go, bool _onlyActiveSelf)
        {
            List<GameObject> list = new List<GameObject>();
            _collect(_go, _onlyActiveSelf, list);
            return list;
        }

        static void _collect(GameObject _go, bool _onlyActiveSelf, List<GameObject> _list)
        {
            _list.Add(_go);
            foreach (Transform child in _go.transform._m_lChildren.ToArray())
            {
                if (!_onlyActiveSelf || child.gameObject.activeSelf)
                    _collect(child.gameObject, _onlyActiveSelf, _list);
            }
        }

        // ------------------------------------------------------------------ destroy
        internal static void _scheduleDestroy(Object _obj, float _delay)
        {
            _g_lPendingDestroy.Add(new PendingDestroy { obj = _obj, time = Time.time + Math.Max(0f, _delay) });
        }

        static void _runDestroys()
        {
            foreach (PendingDestroy p in _g_lPendingDestroy.ToArray())
            {
                if (p.time <= Time.time)
                {
                    _g_lPendingDestroy.Remove(p);
                    _destroyNow(p.obj);
                }
            }
            _g_lObjects.RemoveAll(g => g._m_bDestroyed);
            _g_lBehaviours.RemoveAll(b => b._m_bDestroyed);
        }

        internal static void _destroyNow(Object _obj)
        {
            if (_obj._m_bDestroyed)
                return;
            GameObject go = _obj as GameObject;
            if ((object)go != null)
            {
                List<GameObject> all = _subtree(go, false);
                if (!go._m_bIsAsset)
                {
                    foreach (GameObject g in all)
                        foreach (Component c in g._m_lComponents.ToArray())
                            if (c is MonoBehaviour)
                                _disable((MonoBehaviour)c);
                    foreach (GameObject g in all)
                        foreach (Component c in g._m_lComponents.ToArray())
                            if (c is MonoBehaviour)
                                _destroyed((MonoBehaviour)c);
                }
                Transform parent = go.transform._m_tParent;
                if ((object)parent != null)
                    parent._m_lChildren.Remove(go.transform);
                go.transform._m_tParent = null;
                foreach (GameObject g in all)
                    _markDestroyed(g);
                return;
            }
            Component comp = _obj as Component;
            if ((object)comp != null)
            {
                if (comp is Transform)
                {
                    Debug.LogError("Destroying the Transform of '" + comp.name + "' is not allowed; destroy the GameObject instead.");
                    return;
                }
                MonoBehaviour mb = comp as MonoBehaviour;
                if ((object)mb != null && !comp.gameObject._m_bIsAsset)
                {
                    _disable(mb);
                    _destroyed(mb);
                }
                comp._m_bDestroyed = true;
                comp.gameObject._m_lComponents.Remove(comp);
                return;
            }
            _obj._m_bDestroyed = true;
        }

        static void _destroyed(MonoBehaviour _mb)
        {
            _stopCoroutines(_mb);
            if (_mb._m_bAwoken)
                _send(_mb, _messages(_mb).onDestroy, null);
        }

        static void _markDestroyed(GameObject _go)
        {
            foreach (Component c in _go._m_lComponents)
                c._m_bDestroyed = true;
            _go._m_bDestroyed = true;
        }

        // ------------------------------------------------------------------ coroutines
        internal static Coroutine _startCoroutine(MonoBehaviour _owner, IEnumerator _routine)
        {
            Coroutine co = new Coroutine(_owner, _routine);
            _g_lCoroutines.Add(co);
            _step(co);
            return co;
        }

        static void _step(Coroutine _co)
        {
            bool more;
            try
            {
                more = _co._m_eRoutine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            if (!more || _co._m_bDone)
            {
                _co._m_bDone = true;
                return;
            }
            object y = _co._m_eRoutine.Current;
            _co._m_iYieldFrame = Time.frameCount;
            _co._m_cWaitFor = null;
            _co._m_aoWaitFor = null;
            if (y is WaitForEndOfFrame)
                _co._m_eWait = Coroutine.Wait.EndOfFrame;
            else if (y is Coroutine)
            {
                _co._m_eWait = Coroutine.Wait.Routine;
                _co._m_cWaitFor = (Coroutine)y;
            }
            else if (y is AsyncOperation)
            {
                _co._m_eWait = Coroutine.Wait.Operation;
                _co._m_aoWaitFor = (AsyncOperation)y;
            }
            else if (y is IEnumerator)
            {
                // A nested routine runs as a coroutine of the same script; this one waits for it.
                _co._m_eWait = Coroutine.Wait.Routine;
                _co._m_cWaitFor = _startCoroutine(_co._m_mbOwner, (IEnumerator)y);
            }
            else
                _co._m_eWait = Coroutine.Wait.NextFrame;
        }

        static bool _ready(Coroutine _co, bool _endOfFrame)
        {
            if (_co._m_eWait == Coroutine.Wait.Routine)
                return _co._m_cWaitFor._m_bDone;
            if (_endOfFrame)
                return _co._m_eWait == Coroutine.Wait.EndOfFrame;
            switch (_co._m_eWait)
            {
                case Coroutine.Wait.NextFrame: return _co._m_iYieldFrame < Time.frameCount;
                case Coroutine.Wait.Operation: return _co._m_aoWaitFor.isDone;
                default: return false;
            }
        }

        static void _runCoroutines(bool _endOfFrame)
        {
            bool progressed = true;
            for (int pass = 0; progressed && pass < 16; pass++)
            {
                progressed = false;
                foreach (Coroutine co in _g_lCoroutines.ToArray())
                {
                    if (co._m_bDone)
                        continue;
                    if (co._m_mbOwner._m_bDestroyed)
                    {
                        co._m_bDone = true;
                        continue;
                    }
                    // After the first pass only coroutines whose awaited routine ended go on.
                    if (pass > 0 && co._m_eWait != Coroutine.Wait.Routine)
                        continue;
                    if (_ready(co, _endOfFrame))
                    {
                        _step(co);
                        progressed = true;
                    }
                }
            }
            _g_lCoroutines.RemoveAll(c => c._m_bDone);
        }

        // Stops the coroutines of _owner.
        static void _stopCoroutines(MonoBehaviour _owner)
        {
            foreach (Coroutine co in _g_lCoroutines)
            {
                if ((object)co._m_mbOwner == (object)_owner)
                    co._m_bDone = true;
            }
        }
    }
}
