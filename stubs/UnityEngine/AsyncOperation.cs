// Stand-in for the Unity engine (UnityEngine.dll): an operation a coroutine can yield to wait
// until it is done. The loads here finish at once, so it is done when handed out.
namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        internal bool _m_bIsDone = true;

        public bool isDone { get { return _m_bIsDone; } }

        public float progress { get { return _m_bIsDone ? 1f : 0f; } }
    }
}
