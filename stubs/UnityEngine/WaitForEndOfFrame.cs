// Stand-in for the Unity engine (UnityEngine.dll): a coroutine waits for the end of the frame,
// after every LateUpdate.
namespace UnityEngine
{
    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }
}
