/*
 * Sub-window around a hold-to-talk button that records voice for the chat channel given at
 * construction. Pressing the button starts recording in the voice op manager and releasing it
 * stops recording. Dragging sets the manager's isActive from whether the pointer lies inside
 * activeRect, and stopping uses that flag to decide between sending and cancelling. Each press and
 * drag handler returns early without permission, and a plain click re-checks permission with true.
 * Hiding the window clears isActive, stops any audio playback and stops recording.
 */
using UnityEngine;
using GarvaFen;
using UnityEngine.EventSystems;

 public class WCGGGUIWndVoiceInput : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoVoiceInput> {
    /// <summary>
    /// Set on drag begin and cleared on drag end. Drag and end-drag events are ignored unless it is
    /// set.
    /// </summary>
    private bool _m_bIsDraging;
    private _IVoiceInputChannel _m_voiceInput;
    public WCGGGUIWndVoiceInput(
        WCGGGUIMonoVoiceInput _wnd,
        _IVoiceInputChannel _channel
    ) : base(
        _wnd
    ) {
        _m_voiceInput = _channel;
    }

    protected override void _onShowWnd() {
    }
    
    protected override void _onHideWnd() {
        // Clearing isActive before stopRecordVoice makes the manager cancel the pending recording
        // instead of finishing it.
        WCGSingleton<WCGVoiceInputOpMgr>.instance.isActive = false;

        if (WCGSingleton<WCGYouMeIMMgr>.instance.isPlaying()) {
            WCGSingleton<WCGYouMeIMMgr>.instance.stopPlayAudio();
        }
        WCGSingleton<WCGVoiceInputOpMgr>.instance.stopRecordVoice();
    }

    protected override void _onReset() {

    }

    protected override void _onDiscard() {
        _m_voiceInput = null;
    }

    protected override void _onWndInitDone() {
        if (null == wnd) {
            return;
        }
        GarvaFen.ALUGUICommon.combineBtnPress(wnd.btnVoiceInput, _onVoiceInputButtonPress);
        GarvaFen.ALUGUICommon.combineBeginDrag(wnd.btnVoiceInput, _onBeginDragSelectButton);
        GarvaFen.ALUGUICommon.combineDrag(wnd.btnVoiceInput, _onDragSelectButton);
        GarvaFen.ALUGUICommon.combineEndDrag(wnd.btnVoiceInput, _onDragEndSelectButton);
        GarvaFen.ALUGUICommon.combineBtnClick(wnd.btnVoiceInput, _onClickButton);
    }

    /// <summary>
    /// True only when activeRect exists, is itself active and contains the screen point, tested
    /// with the full canvas's world camera.
    /// </summary>
    private bool _checkVoiceInputActive(Vector2 _screenPos) {
        return null != wnd && null != wnd.activeRect &&
            wnd.activeRect.gameObject.activeSelf &&
            RectTransformUtility.RectangleContainsScreenPoint(
                wnd.activeRect,
                _screenPos,
                WCGSingleton<WCGGame>.instance.mainCamera.fullCanvas.worldCamera
            );
    }

    public void _onVoiceInputButtonPress(
        bool _isDown,
        PointerEventData _pointerEventData
    ) {
        // Without permission the press is ignored, so recording never starts. The click handler
        // makes the same check with true.
        if (false == WCGSingleton<WCGYouMeIMMgr>.instance.checkPermession(
            false
        )) {
            return;
        }

        if (_isDown) {
            WCGSingleton<WCGVoiceInputOpMgr>.instance.startRecordVoice(
                _m_voiceInput
            );
        }else {
            WCGSingleton<WCGVoiceInputOpMgr>.instance.stopRecordVoice();
        }
    }

    public void _onBeginDragSelectButton(
        Vector2 _position
    ) {
        if (false == WCGSingleton<WCGYouMeIMMgr>.instance.checkPermession(
            false
        )) {
            return;
        }

        _m_bIsDraging = true;
        // Moving into or out of the rect toggles isActive, which raises onVoiceInputActive only
        // when the value actually changes.
        WCGSingleton<WCGVoiceInputOpMgr>.instance.isActive = _checkVoiceInputActive(
            _position
        );
    }

    public void _onDragSelectButton(
        Vector2 _position
    ) {
        if (false == WCGSingleton<WCGYouMeIMMgr>.instance.checkPermession(
            false
        )) {
            return;
        }

        if (false == _m_bIsDraging) {
            return;
        }

        WCGSingleton<WCGVoiceInputOpMgr>.instance.isActive = _checkVoiceInputActive(
            _position
        );
    }

    public void _onDragEndSelectButton(
        Vector2 _position
    ) {
        if (false == WCGSingleton<WCGYouMeIMMgr>.instance.checkPermession(
            false
        )) {
            return;
        }

        if (false == _m_bIsDraging) {
            return;
        }
        _m_bIsDraging = false;

        WCGSingleton<WCGVoiceInputOpMgr>.instance.isActive = _checkVoiceInputActive(
            _position
        );
    }

    public void _onClickButton(
        GameObject _go
    ) {
        WCGSingleton<WCGYouMeIMMgr>.instance.checkPermession(true);
    }

}
