// Stand-in for the Unity engine (UnityEngine.dll): a running coroutine (StartCoroutine's result),
// which another coroutine can yield to wait for its end. EngineLoop keeps its state.
using System.Collections;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        internal enum Wait
        {
            NextFrame,
            EndOfFrame,
            Routine,
            Operation
        }

        internal readonly MonoBehaviour _m_mbOwner;
        internal readonly IEnumerator _m_eRoutine;
        internal bool _m_bDone;
        internal Wait _m_eWait;
        internal int _m_iYieldFrame;
        internal Coroutine _m_cWaitFor;
        internal AsyncOperation _m_aoWaitFor;

        internal Coroutine(MonoBehaviour _owner, IEnumerator _routine)
        {
            _m_mbOwner = _owner;
            _m_eRoutine = _routine;
        }
    }
}
