// Stand-in for the Unity engine (UnityEngine.dll): the animation state machine. Nothing moves; it
// holds the parameters set on it (a trigger stays set until ResetTrigger) and its speed.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Animator : Behaviour
    {
        [SerializeField] float m_Speed = 1f;
        [System.NonSerialized] readonly Dictionary<string, object> _m_dParameters = new Dictionary<string, object>();

        public float speed { get { return m_Speed; } set { m_Speed = value; } }

        public void SetBool(string name, bool value) { _m_dParameters[name] = value; }
        public void SetInteger(string name, int value) { _m_dParameters[name] = value; }
        public void SetFloat(string name, float value) { _m_dParameters[name] = value; }
        public void SetTrigger(string name) { _m_dParameters[name] = true; }
        public void ResetTrigger(string name) { _m_dParameters[name] = false; }

        // Steps the state machine by deltaTime; there are no states to step here.
        public void Update(float deltaTime)
        {
        }
    }
}
