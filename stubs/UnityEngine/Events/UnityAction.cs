// Stand-in for the Unity engine (UnityEngine.dll): a listener of a UnityEvent.
namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);
}
