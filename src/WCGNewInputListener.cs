using UnityEngine;

using GarvaFen;

/// <summary>
/// Turns the pointer state (ALInputControl: first finger or left button, second finger or right
/// button) into the battle field's input events and hands them to the current _AWCGInput: press
/// and release, click, hold, drag start / drag / drag end, and the pinch scale of two fingers.
/// A release sends OnDragEnd (after a drag), then OnPress(false), then OnClick (without a drag).
/// While an input object is set, the listener reads the pointers once a frame; lockInput stops the
/// events until unlockInput.
/// </summary>
public class WCGNewInputListener : WCGSingleton<WCGNewInputListener>
{
    // Pixels a finger moves before a press becomes a drag.
    private const float _g_fDragStartDis = 10f;
    // Seconds a finger stays still before the press counts as a hold.
    private const float _g_fHoldTime = 0.5f;

    private _AWCGInput _m_iInputObj;
    private bool _m_bLock;
    private WCGTouchInfo _m_tiOpTouch;
    private WCGTouchInfo _m_tiAssistTouch;
    private float _m_fPreScaleDis;
    private WCGNewInputListenerFrameTask _m_tFrameTask;

    public WCGNewInputListener()
    {
        _m_iInputObj = null;
        _m_bLock = false;
        _m_tFrameTask = null;
    }

    /// <summary>
    /// Fingers down now.
    /// </summary>
    public int touchCount
    {
        get { return (null == _m_tiOpTouch ? 0 : 1) + (null == _m_tiAssistTouch ? 0 : 1); }
    }

    /// <summary>
    /// The finger that went down first of those still down; null with no finger down.
    /// </summary>
    public WCGTouchInfo getFirstPressTouchInfo()
    {
        if (null == _m_tiOpTouch)
        {
            return _m_tiAssistTouch;
        }
        if (null == _m_tiAssistTouch)
        {
            return _m_tiOpTouch;
        }
        return _m_tiOpTouch.pressTime <= _m_tiAssistTouch.pressTime ? _m_tiOpTouch : _m_tiAssistTouch;
    }

    /// <summary>
    /// The old input object gets OnExit; fingers down now are forgotten, so the new object only
    /// sees presses that start after it. A null object stops the listener.
    /// </summary>
    public void setInputObj(_AWCGInput _inputObj)
    {
        if (null != _m_iInputObj)
        {
            _m_iInputObj.OnExit();
        }
        _m_iInputObj = _inputObj;
        _m_tiOpTouch = null;
        _m_tiAssistTouch = null;

        if (null == _m_iInputObj)
        {
            _stopFrameTask();
        }
        else if (null == _m_tFrameTask)
        {
            _m_tFrameTask = new WCGNewInputListenerFrameTask(this);
            ALMonoTaskMgr.instance.addNextFrameTask(_m_tFrameTask);
        }
    }

    /// <summary>
    /// Ends the gesture in progress (the input object gets OnExit) and sends no events until
    /// unlockInput.
    /// </summary>
    public void lockInput()
    {
        if (_m_bLock)
        {
            return;
        }
        _m_bLock = true;
        _m_tiOpTouch = null;
        _m_tiAssistTouch = null;
        if (null != _m_iInputObj)
        {
            _m_iInputObj.OnExit();
        }
    }

    /// <summary>
    /// A finger still down from before the lock counts as a new press.
    /// </summary>
    public void unlockInput()
    {
        _m_bLock = false;
    }

    /// <summary>
    /// One frame: reads both pointers and sends the events. An event that sets another input
    /// object (or locks the input) ends the frame's events; the new object starts with no finger.
    /// </summary>
    public void frameUpdate()
    {
        _AWCGInput _obj = _m_iInputObj;
        if (null == _obj)
        {
            return;
        }

        if (!_m_bLock)
        {
            if (!_updateTouch(_obj, EALGUIOpButtonType.OP_BTN) || !_updateTouch(_obj, EALGUIOpButtonType.ASSIST_BTN))
            {
                return;
            }
            _updateScale();
        }

        if (_obj == _m_iInputObj)
        {
            _obj.Update();
        }
    }

    /// <summary>
    /// False when an event changed the input object or locked the input.
    /// </summary>
    private bool _updateTouch(_AWCGInput _obj, EALGUIOpButtonType _btnType)
    {
        WCGTouchInfo _touch = _getTouch(_btnType);
        bool _press = ALInputControl.instance.isBtnPress(_btnType);
        Vector2 _pos = ALInputControl.instance.getBtnUnityPos(_btnType);
        int _opSerialize = ALInputControl.instance.getOpSerialize(_btnType);

        // A new press (also a release and press again between two frames) ends the old one.
        if (null != _touch && (!_press || _touch.opSerialize != _opSerialize))
        {
            if (!_release(_obj, _touch, _btnType))
            {
                return false;
            }
            _touch = null;
        }

        if (!_press)
        {
            return true;
        }

        if (null == _touch)
        {
            _touch = new WCGTouchInfo(_pos, _opSerialize, _raycastGo(_pos));
            _setTouch(_btnType, _touch);
            _obj.OnPress(_touch.pressGo, true, _touch);
            return _isCurrent(_obj);
        }

        _touch.prePos = _touch.curPos;
        _touch.curPos = _pos;
        if (!_touch.isDrag && (_pos - _touch.pressPos).magnitude >= _g_fDragStartDis)
        {
            _touch.isDrag = true;
            _obj.OnDragStart(_touch.pressGo, _touch);
            if (!_isCurrent(_obj))
            {
                return false;
            }
        }
        if (_touch.isDrag)
        {
            Vector2 _delta = _touch.curPos - _touch.prePos;
            if (_delta != Vector2.zero)
            {
                _obj.OnDrag(_touch.pressGo, _delta, _touch);
            }
        }
        else if (!_touch.isHold && Time.unscaledTime - _touch.pressTime >= _g_fHoldTime)
        {
            _touch.isHold = true;
            _obj.OnHold(_touch.pressGo);
        }
        return _isCurrent(_obj);
    }

    private bool _release(_AWCGInput _obj, WCGTouchInfo _touch, EALGUIOpButtonType _btnType)
    {
        if (_touch.isDrag)
        {
            _obj.OnDragEnd(_touch.pressGo, _touch);
            if (!_isCurrent(_obj))
            {
                return false;
            }
        }
        // The finger no longer counts when the object hears of the release.
        _setTouch(_btnType, null);
        _obj.OnPress(_touch.pressGo, false, _touch);
        if (!_isCurrent(_obj))
        {
            return false;
        }
        if (!_touch.isDrag && !_touch.isHold)
        {
            _obj.OnClick(_touch.pressGo, _touch);
        }
        return _isCurrent(_obj);
    }

    private bool _isCurrent(_AWCGInput _obj)
    {
        return !_m_bLock && _obj == _m_iInputObj;
    }

    /// <summary>
    /// With two fingers down, the relative change of their distance each frame (0.1: 10% further
    /// apart).
    /// </summary>
    private void _updateScale()
    {
        if (null == _m_tiOpTouch || null == _m_tiAssistTouch)
        {
            _m_fPreScaleDis = 0f;
            return;
        }
        float _dis = (_m_tiOpTouch.curPos - _m_tiAssistTouch.curPos).magnitude;
        if (_m_fPreScaleDis > 0f && _dis != _m_fPreScaleDis)
        {
            _m_iInputObj.OnScaleChg((_dis - _m_fPreScaleDis) / _m_fPreScaleDis);
        }
        _m_fPreScaleDis = _dis;
    }

    private WCGTouchInfo _getTouch(EALGUIOpButtonType _btnType)
    {
        return EALGUIOpButtonType.OP_BTN == _btnType ? _m_tiOpTouch : _m_tiAssistTouch;
    }

    private void _setTouch(EALGUIOpButtonType _btnType, WCGTouchInfo _touch)
    {
        if (EALGUIOpButtonType.OP_BTN == _btnType)
        {
            _m_tiOpTouch = _touch;
        }
        else
        {
            _m_tiAssistTouch = _touch;
        }
    }

    /// <summary>
    /// The object whose collider is under the screen position, seen by the battle camera.
    /// </summary>
    private GameObject _raycastGo(Vector2 _pos)
    {
        if (null == WCGCameraController.instance || null == WCGCameraController.instance.controlCamera)
        {
            return null;
        }
        Ray _ray = WCGCameraController.instance.controlCamera.ScreenPointToRay(_pos);
        RaycastHit _hit;
        if (Physics.Raycast(_ray, out _hit) && null != _hit.collider)
        {
            return _hit.collider.gameObject;
        }
        return null;
    }

    private void _stopFrameTask()
    {
        if (null != _m_tFrameTask)
        {
            _m_tFrameTask.discard();
        }
        _m_tFrameTask = null;
    }

    /// <summary>
    /// Runs frameUpdate once a frame until discarded.
    /// </summary>
    private class WCGNewInputListenerFrameTask : _IALBaseMonoTask
    {
        private WCGNewInputListener _m_lListener;
        private bool _m_bDiscard;

        public WCGNewInputListenerFrameTask(WCGNewInputListener _listener)
        {
            _m_lListener = _listener;
            _m_bDiscard = false;
        }

        public void discard()
        {
            _m_bDiscard = true;
        }

        public void deal()
        {
            if (_m_bDiscard)
            {
                return;
            }
            try
            {
                _m_lListener.frameUpdate();
            }
            catch (System.Exception _e)
            {
                Debug.LogException(_e);
            }
            if (!_m_bDiscard)
            {
                ALMonoTaskMgr.instance.addNextFrameTask(this);
            }
        }
    }
}
