// Stand-in for the Unity engine (UnityEngine.dll): a physics collider (no physics here).
namespace UnityEngine
{
    public class Collider : Component
    {
    }
}
