using System;
using GarvaFen;
using UnityEngine;

/// <summary>
/// A button that answers a tap at most once in each _interval seconds (real time): a tap that
/// comes sooner after the last answered one is ignored, so a quick double tap does not send a
/// request twice.
/// </summary>
public class WCGButton
{
    private GameObject _m_goBtn;
    private Action _m_dClickDelegate;
    private float _m_fInterval;
    private float _m_fLastClickTime;

    public WCGButton(GameObject _btn, Action _clickDelegate, float _interval)
    {
        _m_goBtn = _btn;
        _m_dClickDelegate = _clickDelegate;
        _m_fInterval = _interval;
        _m_fLastClickTime = float.MinValue;

        ALUGUICommon.combineBtnClick(_m_goBtn, _onClick);
    }

    private void _onClick(GameObject _go)
    {
        float curTime = Time.realtimeSinceStartup;
        if (curTime - _m_fLastClickTime < _m_fInterval)
        {
            return;
        }
        _m_fLastClickTime = curTime;

        if (null != _m_dClickDelegate)
        {
            _m_dClickDelegate();
        }
    }

    public void discard()
    {
        if (null != _m_goBtn)
        {
            ALUGUICommon.uncombineBtnClick(_m_goBtn, _onClick);
        }
        _m_goBtn = null;
        _m_dClickDelegate = null;
    }
}
