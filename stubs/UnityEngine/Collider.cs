// Stand-in for the Unity engine (UnityEngine.dll): a physics collider. A plain Collider has no
// shape, so no ray hits it; a shape (BoxCollider) says where a ray meets it.
namespace UnityEngine
{
    public class Collider : Component
    {
        // Where the world ray first meets the shape from outside, its distance along the ray.
        internal virtual bool _raycast(Ray _ray, out float _distance)
        {
            _distance = 0f;
            return false;
        }
    }
}
