// Stand-in for the Unity engine (UnityEngine.dll): the device's gyroscope (Input.gyro). This
// player has none, so nothing turns it: its rotation rate is zero; enabled holds what is set.
namespace UnityEngine
{
    public class Gyroscope
    {
        bool _m_bEnabled = false;

        public bool enabled { get { return _m_bEnabled; } set { _m_bEnabled = value; } }

        // Radians per second about x, y and z.
        public Vector3 rotationRateUnbiased { get { return Vector3.zero; } }
    }
}
