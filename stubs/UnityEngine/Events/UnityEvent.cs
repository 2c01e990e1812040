// Stand-in for the Unity engine (UnityEngine.dll): an event that calls its listeners in the order
// they were added. Listeners added from code are not serialized: an instantiated copy starts
// with none, as in Unity.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    [Serializable]
    public abstract class UnityEvent<T0>
    {
        [NonSerialized] List<UnityAction<T0>> _m_lListeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) { _listeners.Add(call); }

        public void RemoveListener(UnityAction<T0> call) { _listeners.Remove(call); }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> a in _listeners.ToArray())
                a(arg0);
        }

        List<UnityAction<T0>> _listeners { get { return _m_lListeners ?? (_m_lListeners = new List<UnityAction<T0>>()); } }
    }
}
