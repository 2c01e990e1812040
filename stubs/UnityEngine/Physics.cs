// Stand-in for the Unity engine (UnityEngine.dll): 3D physics queries. There is no simulation,
// only the ray query: a ray hits the nearest collider with a shape on an active object, save on the
// Ignore Raycast layer (2), as Unity's default layers.
namespace UnityEngine
{
    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
    }

    public static class Physics
    {
        const int _IGNORE_RAYCAST_LAYER = 2;

        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            return Raycast(ray, out hitInfo, float.PositiveInfinity);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float nearest = maxDistance;
            foreach (GameObject go in EngineLoop._sceneObjects)
            {
                if (go.layer == _IGNORE_RAYCAST_LAYER || !go.activeInHierarchy)
                    continue;
                foreach (Component c in go._m_lComponents)
                {
                    Collider collider = c as Collider;
                    float distance;
                    if ((object)collider != null && collider._raycast(ray, out distance) && distance <= nearest)
                    {
                        nearest = distance;
                        hitInfo.collider = collider;
                    }
                }
            }
            return (object)hitInfo.collider != null;
        }
    }
}
