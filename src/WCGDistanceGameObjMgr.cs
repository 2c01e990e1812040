/*
 * Singleton relay that hands each registered transform to one callback installed with
 * setRegAction. When no callback is set, regObj drops the transform and does not queue it, so the
 * callback must be installed before objects register. reset removes the callback.
 */
using System;
using UnityEngine;

public class WCGDistanceGameObjMgr
{
    private static WCGDistanceGameObjMgr _g_instance = new WCGDistanceGameObjMgr();

    private Action<Transform> _m_dRegAction;

    public WCGDistanceGameObjMgr()
    {
        _m_dRegAction = null;
    }

    public static WCGDistanceGameObjMgr instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGDistanceGameObjMgr();
            }

            return _g_instance;
        }
    }

    /// <summary>
    /// Replaces any earlier callback, because only one is held at a time.
    /// </summary>
    public void setRegAction(Action<Transform> _delegate)
    {
        _m_dRegAction = _delegate;
    }

    public void regObj(Transform _go)
    {
        if (_m_dRegAction != null)
        {
            _m_dRegAction(_go);
        }
    }

    public void reset()
    {
        _m_dRegAction = null;
    }
}
