// Stand-in for the Unity engine (UnityEngine.dll): the base of the game's scripts. The engine loop
// (EngineLoop) calls its messages (Awake, OnEnable, Start, Update, LateUpdate, OnDisable,
// OnDestroy, OnApplicationQuit) by reflection, as Unity does, and runs its coroutines.
using System;
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        // Life-cycle state kept by EngineLoop.
        [NonSerialized] internal bool _m_bAwoken = false;
        [NonSerialized] internal bool _m_bStarted = false;
        [NonSerialized] internal bool _m_bEnableCalled = false;
        [NonSerialized] internal bool _m_bRegistered = false;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (null == routine)
            {
                Debug.LogError("Coroutine routine is null");
                return null;
            }
            if (_m_bDestroyed || (object)_m_goGameObject == null || !_m_goGameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            return EngineLoop._startCoroutine(this, routine);
        }
    }
}
