/*
 * Singleton that drives one voice recording at a time. startRecordVoice sets a deadline from the
 * configured maximum length, shows the progress overlay and starts capture. The per-frame task
 * created by init updates the seconds left, raises onCountDown and stops the recording once the
 * deadline passes. stopRecordVoice cancels capture when isActive is false or the recorded time is
 * under the configured minimum; otherwise it finishes capture. The callback given to
 * startAudioSpeech stores the audio in a reused message and hands it to the current channel's
 * onDoneDeal.
 */
using System;
using UnityEngine;

/// <summary>
/// 语音输入操作管理器
/// 可以在任何逻辑处调起
/// </summary>
public class WCGVoiceInputOpMgr : WCGSingleton<WCGVoiceInputOpMgr> {
    public Action<int> onCountDown;
    public Action<bool> onVoiceInputActive;

    #region counndown
    private WCGMonoTaskFrameCall _m_ftFrameTask;
    private float _m_lLeftTimeSec;
    #endregion

    /// <summary>
    /// Absolute realtimeSinceStartup at which recording must end. For example, a 60-second maximum
    /// started at 100.0 gives 160.0.
    /// </summary>
    private float _m_lCountdown;
    private _IVoiceInputChannel _m_iCurVoiceInput;
    /// <summary>
    /// True while no recording is running. It halts the frame tick and turns a repeated
    /// stopRecordVoice into a no-op.
    /// </summary>
    private bool _m_bIsStopTickTime = true;

    public WCGVoiceInputOpMgr() {
        _m_iCurVoiceInput = null;
    }

    private bool _m_bIsActive;
    public bool isActive {
        get {
            return _m_bIsActive;
        }

        set {
            if (_m_bIsActive == value) {
                return;
            }
            _m_bIsActive = value;
            if (null != onVoiceInputActive) {
                onVoiceInputActive(_m_bIsActive);
            }
        }
    }

    public void init() {
        _initUpdateTask();
        _m_bIsStopTickTime = true;
        _m_lLeftTimeSec = 0.0f;
        _m_lCountdown = 0.0f;
        _m_iCurVoiceInput = null;
        _m_bIsActive = false;

        _m_vmVoice = null;
    }
    
    public void clear() {
        _discardUpdateTask();
        onCountDown = null;
        onVoiceInputActive = null;
        _m_bIsStopTickTime = true;
        _m_lLeftTimeSec = 0.0f;
        _m_lCountdown = 0.0f;
        _m_iCurVoiceInput = null;
        _m_bIsActive = false;

        _m_vmVoice = null;
    }

    public void startRecordVoice(_IVoiceInputChannel _voiceInput) {
        _m_lCountdown = 
            WCGSingleton<WCGRefCoreMgr>.instance.general.max_voice_recording_length_sec +
            UnityEngine.Time.realtimeSinceStartup;
        _m_lLeftTimeSec = 0.0f;
        _m_bIsStopTickTime = false;
        _m_iCurVoiceInput = _voiceInput;

        // Assigned to the field rather than through isActive, so onVoiceInputActive is not raised
        // when recording starts.
        _m_bIsActive = true;
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneVoiceInput>.instance.showVoiceInputProgress();
        WCGSingleton<WCGYouMeIMMgr>.instance.startAudioSpeech(
            _onStartAudioSpeechDone
        );
    }

    public void stopRecordVoice() {
        if (_m_bIsStopTickTime || null == _m_iCurVoiceInput) {
            return;
        }
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneVoiceInput>.instance.hideVoiceInputProgress();
        _m_bIsStopTickTime = true;
        
        if (false == _m_bIsActive) {
            WCGSingleton<WCGYouMeIMMgr>.instance.cancelAudioSpeech();
            return;
        }

        // Recorded time is the maximum minus the seconds left. For example, a maximum of 60 with
        // 58.5 left gives 1.5, which is cancelled if the minimum is 2.
        if (
            (
                WCGSingleton<WCGRefCoreMgr>.instance.general.max_voice_recording_length_sec - _m_lLeftTimeSec
            ) < WCGSingleton<WCGRefCoreMgr>.instance.general.min_voice_recording_length_sec
        ) {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*voice_record_time_limited"));
            WCGSingleton<WCGYouMeIMMgr>.instance.cancelAudioSpeech();
            return;
        }
        //音频dwon
        WCGSingleton<WCGYouMeIMMgr>.instance.stopAudioSpeech();
    }

    /// <summary>
    /// 录音进度
    /// </summary>
    public float progress() {
        if (null == _m_iCurVoiceInput) {
            return 0.0f;
        }

        if (0 == WCGSingleton<WCGRefCoreMgr>.instance.general.max_voice_recording_length_sec) {
            return 0.0f;
        }

        float _ret = 0.0f;
        // Fraction of the maximum already elapsed, clamped to 0..1. For example, 15 left of 60
        // gives 0.75, and a negative maximum yields 0.
        if (0 < WCGSingleton<WCGRefCoreMgr>.instance.general.max_voice_recording_length_sec) {
            _ret = 1.0f - Mathf.Clamp01(
                _m_lLeftTimeSec / WCGSingleton<WCGRefCoreMgr>.instance.general.max_voice_recording_length_sec
            );
        }
        return _ret;
    }

    WCGVoiceMsg _m_vmVoice;
    private void _onStartAudioSpeechDone(
        bool _isSuc,
        YouMeIMAudioInfo _audioInfo
    ) {
        if (false == _isSuc || null == _audioInfo) {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*start_audio_speech_fail"));
            return;
        }

        // One message object is reused across recordings and refreshed by setData each time.
        if (null == _m_vmVoice) {
            _m_vmVoice = new WCGVoiceMsg();
        }
        _m_vmVoice.setData(_audioInfo);

        if (null != _m_iCurVoiceInput) {
            _m_iCurVoiceInput.onDoneDeal(_m_vmVoice);
            // Clearing the channel means each recording is delivered to it at most once.
            _m_iCurVoiceInput = null;
        }
    }

    private void _onCountdownDone() {
        stopRecordVoice();
    }

    private void _discardUpdateTask() {
        if (null != _m_ftFrameTask) {
            _m_ftFrameTask.discard();
        }
        _m_ftFrameTask = null;
    }

    private void _initUpdateTask() {
        _discardUpdateTask();
        _m_ftFrameTask = WCGMonoTaskFrameCall.makeFrameTask(_onTimerUpdate);
    }

    private void _onTimerUpdate() {
        if (_m_bIsStopTickTime) {
            return;
        }
        
        _m_lLeftTimeSec = (_m_lCountdown - UnityEngine.Time.realtimeSinceStartup);
        if (0 > _m_lLeftTimeSec) {
            _onCountdownDone();
        }

        if (null != onCountDown) {
            // Seconds left are rounded up, so 4.2 reports 5 and the final partial second reports
            // 1.
            onCountDown((int)(Math.Ceiling(_m_lLeftTimeSec)));
        }
    }
}
