using UnityEngine;

/// <summary>
/// A part that follows the device's tilt: while it is active the gyroscope is on and each frame
/// the rotation turned since the last frame (degrees about x, y and z) goes to _onMove; it starts
/// (_onInit) when enabled and goes back to rest (_onReset) when disabled.
/// </summary>
public abstract class WCGGUIMonoGyro : MonoBehaviour
{
    protected abstract void _onInit();
    protected abstract void _onMove(Vector3 _xyzAngle);
    protected abstract void _onReset();

    void OnEnable()
    {
        Input.gyro.enabled = true;
        _onInit();
    }

    void Update()
    {
        // The rate is in radians per second.
        Vector3 rate = Input.gyro.rotationRateUnbiased;
        _onMove(rate * (Time.deltaTime * 180f / Mathf.PI));
    }

    void OnDisable()
    {
        _onReset();
    }
}
