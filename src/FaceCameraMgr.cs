using UnityEngine;

/// <summary>
/// Keeps the battle camera's rotation for the objects that turn to face the camera.
/// </summary>
public class FaceCameraMgr
{
    private static FaceCameraMgr _g_instance = new FaceCameraMgr();

    private Quaternion _m_qRotation = Quaternion.identity;

    public static FaceCameraMgr instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new FaceCameraMgr();
            }
            return _g_instance;
        }
    }

    public Quaternion rotation
    {
        get { return _m_qRotation; }
    }

    public void setRotation(Quaternion _rotation)
    {
        _m_qRotation = _rotation;
    }

    /// <summary>
    /// As a battle ends: forgets the rotation.
    /// </summary>
    public void reset()
    {
        _m_qRotation = Quaternion.identity;
    }
}
