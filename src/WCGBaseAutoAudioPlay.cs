/*
 * Connects the auto-audio interface to WCGPlayAudioMgr. setEnableAudio plays a clip by resource id
 * and returns the instance id, and setStopAudio later takes that id to stop the clip. init stores
 * the completion callback, registers this object with the WCGGGUIMonoAutoAudioPlay singleton, then
 * runs the callback. WCGAutoAudioPlay adds a shared instance on top of this behavior.
 */
using System;
using UnityEngine;
using GarvaFen;

/// <summary>
/// Audio辅助工具类
/// </summary>
public class WCGBaseAutoAudioPlay : _IWCGAutoAudioPlayInterface {
    protected Action InitCall;
    // --- construction ---
    public WCGBaseAutoAudioPlay() {

    }

    public long setEnableAudio(long _resID) {
        return WCGPlayAudioMgr.instance.playClip(_resID);
    }

    public void setStopAudio(long _insID) {
        WCGPlayAudioMgr.instance.stopClip(_insID);
    }

    protected void _onInit() {
        // Registration happens before InitCall, so the callback runs with this object already
        // registered.
        WCGSingleton<WCGGGUIMonoAutoAudioPlay>.instance.regTranslateObj(this);
        if (null != InitCall) {
            InitCall();
        }
    }

    /// <summary>
    /// The callback is stored in InitCall, and calling init again replaces it; a null callback is
    /// skipped.
    /// </summary>
    public void init(Action _completeCall) {
        InitCall = _completeCall;
        _onInit();
    }
} //WCGBaseAutoAudioPlay

/// <summary>
/// Audio辅助工具类
/// </summary>
public class WCGAutoAudioPlay : WCGBaseAutoAudioPlay {
    protected static WCGAutoAudioPlay _g_instance = new WCGAutoAudioPlay();
    // --- construction ---
    public WCGAutoAudioPlay() {

    }

    // --- method ---
    public static WCGAutoAudioPlay instance {
        get {
            if (null == _g_instance) {
                _g_instance = new WCGAutoAudioPlay();
            }
            return _g_instance;
        }
    }
} //WCGAutoAudioPlay
