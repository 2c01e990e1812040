// Stand-in for the Unity engine (UnityEngine.dll): the base of what a coroutine can yield.
namespace UnityEngine
{
    public class YieldInstruction
    {
    }
}
