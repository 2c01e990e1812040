// Stand-in for the Unity engine (UnityEngine.dll): the playing state of one clip of an Animation
// (its speed, held; nothing is animated).
namespace UnityEngine
{
    public sealed class AnimationState
    {
        public float speed { get; set; } = 1f;
    }
}
