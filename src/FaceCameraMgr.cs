using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the battle camera's rotation for the objects that turn to face the camera
/// (_IFaceCamera): a registered object gets the rotation at once and again at each change.
/// </summary>
public class FaceCameraMgr
{
    private static FaceCameraMgr _g_instance = new FaceCameraMgr();

    private Quaternion _m_qRotation = Quaternion.identity;
    private List<_IFaceCamera> _m_lFaceCameraList = new List<_IFaceCamera>();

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

    public void regFaceCamera(_IFaceCamera _obj)
    {
        if (null == _obj || _m_lFaceCameraList.Contains(_obj))
        {
            return;
        }
        _m_lFaceCameraList.Add(_obj);
        _obj.setRotation(_m_qRotation);
    }

    public void unregFaceCamera(_IFaceCamera _obj)
    {
        _m_lFaceCameraList.Remove(_obj);
    }

    public void setRotation(Quaternion _rotation)
    {
        _m_qRotation = _rotation;
        for (int i = 0; i < _m_lFaceCameraList.Count; ++i)
        {
            _m_lFaceCameraList[i].setRotation(_rotation);
        }
    }

    /// <summary>
    /// As a battle ends: forgets the objects and the rotation.
    /// </summary>
    public void reset()
    {
        _m_lFaceCameraList.Clear();
        _m_qRotation = Quaternion.identity;
    }
}
