/*
 * Turns Unity UI pointer events on one GameObject into click, press and long-press callbacks.
 * OnPointerDown records the pointer id, press position and a deadline. Update then watches the
 * held pointer each frame: it marks the press as moved once the pointer drifts too far, and fires
 * the long-press callback once if the deadline passes first. OnPointerUp clears the held state and
 * reports the release. OnPointerClick fires the click only for the same pointer, and only if no
 * long press fired. Callers reach the listener through Get and add or remove handlers with the reg
 * and unreg methods.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;

public class ALUGUIEventTriggerListener : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
, IPointerClickHandler, IMoveHandler {

    private Action<GameObject> _m_dOnClick = null;
    private Action<bool, PointerEventData> _m_dOnPress = null;
    private Action _m_dOnLongProess = null;

    /// <summary>
    /// False only when a Selectable on the same object exists and is not interactable; with no
    /// Selectable the listener counts as interactable.
    /// </summary>
    protected bool _interactable
    {
        get {

            Selectable tSelect = GetComponent<Selectable>();

            if (null != tSelect && !tSelect.interactable)
            {
                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// Seconds a pointer must stay down and unmoved before the long-press callback fires.
    /// </summary>
    private float _m_fLongPressDuration = .5F;
    /// <summary>
    /// Set once the held pointer drifts past the move threshold, and from then on it blocks the
    /// long press for the rest of that press.
    /// </summary>
    private bool _m_bIsMove = false;
    private int _m_iPointerId = -1;

    private bool _m_bIsPointerDown = false;
    /// <summary>
    /// Stays true after release until the next pointer down, so the click that follows a long press
    /// is suppressed.
    /// </summary>
    private bool _m_bLongPressTriggered = false;
    private float _m_fLongPressTriggerTime;

    private Vector2 _m_vPressPos;
    private Vector2 _m_vTempMovDis;
    private PointerEventData _m_tPressEventData = null;

    void OnDisable()
    {
        // A release lost while inactive must not leave the press held.
        _m_bIsMove = false;
        _m_bIsPointerDown = false;
        _m_fLongPressTriggerTime = 0;
        _m_tPressEventData = null;
    }

    void Update()
    {
        // Movement is checked first, so a pointer that has drifted too far in the frame the
        // deadline passes does not fire a long press.
        if (_m_bIsPointerDown && null != _m_tPressEventData)
        {
            _checkMove(_m_tPressEventData.position);
        }

        // Unscaled time keeps the long press working while Time.timeScale is zero.
        if (_m_bIsPointerDown && !_m_bIsMove && !_m_bLongPressTriggered && Time.unscaledTime >= _m_fLongPressTriggerTime)
        {
            _m_bLongPressTriggered = true;

            if (null != _m_dOnLongProess) {
                _m_dOnLongProess();
            }
        }
    }

    /// <summary>
    /// Returns the existing listener or adds one, so repeated calls on one object share a single
    /// set of handlers; a null object yields null.
    /// </summary>
    static public ALUGUIEventTriggerListener Get(GameObject _go)
    {
        if (null == _go)
        {
            return null;
        }

        ALUGUIEventTriggerListener _litener = _go.GetComponent<ALUGUIEventTriggerListener>();
        if (null == _litener)
        {
            _litener = _go.AddComponent<ALUGUIEventTriggerListener>();
        }

        return _litener;
    }

    /// <summary>
    /// Null handlers are ignored, and a handler registered twice runs twice per event.
    /// </summary>
    public void regOnClick(Action<GameObject> _delegate)
    {
        if (null == _delegate) {
            return;
        }

        if (null == _m_dOnClick)
        {
            _m_dOnClick = _delegate;
        }
        else
        {
            _m_dOnClick += _delegate;
        }
    }

    /// <summary>
    /// Removing a handler that was never added leaves the handlers unchanged.
    /// </summary>
    public void unregOnClick(Action<GameObject> _delegate)
    {
        if (null == _m_dOnClick) {
            return;
        }

        _m_dOnClick -= _delegate;
    }

    public void regOnPress(Action<bool, PointerEventData> _delegate) {

        if (null == _delegate) {
            return;
        }

        if (null == _m_dOnPress)
        {
            _m_dOnPress = _delegate;
        }
        else
        {
            _m_dOnPress += _delegate;
        }
    }

    public void unregOnPress(Action<bool, PointerEventData> _delegate)
    {
        if (null == _m_dOnPress) {
            return;
        }

        _m_dOnPress -= _delegate;
    }

    public void regOnLongPress(Action _delegate)
    {
        if (null == _delegate) {
            return;
        }

        if (null == _m_dOnLongProess)
        {
            _m_dOnLongProess = _delegate;
        }
        else
        {
            _m_dOnLongProess += _delegate;
        }
    }

    public void unregOnLongPress(Action _delegate)
    {
        if (null == _m_dOnLongProess) {
            return;
        }

        _m_dOnLongProess -= _delegate;
    }




    //-----------------------------------
    // Pointer Move Event Listener
    //     鉴定短时间内移动距离过长,取消相关的Pointer监听事件。
    //-----------------------------------
    public void OnMove(AxisEventData eventData)
    {
        // Navigation moves carry a direction, not a position, so they do not count as pointer movement.
    }

    private void _checkMove(Vector2 _pos)
    {
        if (_m_bIsPointerDown && !_m_bIsMove && !_m_bLongPressTriggered)
        {
            _m_vTempMovDis = _pos - _m_vPressPos;
            // Integer division applies: on a 1920x1080 screen the limits are 96 px across or 54 px
            // down, measured from the press position rather than frame to frame.
            if (Math.Abs(_m_vTempMovDis.x) > Screen.width / 20 || Math.Abs(_m_vTempMovDis.y) > Screen.height / 20)
            {
                _m_bIsMove = true;
            }
        }
    }

    //-----------------------------------
    // Pointer Click Event Listener
    //-----------------------------------
    public void OnPointerClick(PointerEventData eventData)
    {
        if (!_interactable) {
            return;
        }

        // Only the pointer that started the latest press may click, and clicks from other pointers
        // are dropped.
        if ( _m_iPointerId != eventData.pointerId )
        {
            return;
        }

        if (_m_bLongPressTriggered) {
            return;
        }

        ALUGUIClickVersionJudgeMono tTagVerJudgeMono = GetComponent<ALUGUIClickVersionJudgeMono>();
        // A version gate on the same object stops the click before the UI_CLICK message and the
        // handlers run, and calls the low-version handler instead.
        if (tTagVerJudgeMono != null && tTagVerJudgeMono.needMinVersionNum > GarvaFen._AALMonoMain.instance.curVersionNum) {//当前版本低于配置版本，无法点击。
            GarvaFen._AALMonoMain.instance.onClickVersionLowerErr();
            return;
        }

        WinMsg.SendMsg(WinMsgType.UI_CLICK, this.gameObject);
        

        if (null != _m_dOnClick)
        {
            _m_dOnClick(this.gameObject);
        }
    }

    //-----------------------------------
    // Pointer Down/Up Event Listener
    //-----------------------------------
    public void OnPointerDown(PointerEventData eventData)
    {
        if (!_interactable) {
            return;
        }
        
        // While one pointer is held, further pointers are ignored, so only the first touch drives
        // press and long-press state.
        if (_m_bIsPointerDown) {
            return;
        }

        _m_bIsMove = false;
        _m_iPointerId = eventData.pointerId;
        _m_fLongPressTriggerTime = Time.unscaledTime + _m_fLongPressDuration;
        _m_bIsPointerDown = true;
        _m_bLongPressTriggered = false;
        _m_vPressPos = eventData.pressPosition;
        // Kept so Update can read the held pointer's current position each frame.
        _m_tPressEventData = eventData;

        if (null != _m_dOnPress)
        {
            _m_dOnPress(true, eventData);
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if ( !_m_bIsPointerDown ) {
            return;
        }

        // Releases from any pointer other than the held one are ignored, so the press callback
        // reports false only for the matching release.
        if ( _m_iPointerId != eventData.pointerId )
        {
            return;
        }

        _m_bIsMove = false;
        _m_bIsPointerDown = false;
        _m_fLongPressTriggerTime = 0;

        if (null != _m_dOnPress)
        {
            _m_dOnPress(false, eventData);
        }
    }
}
