/*
 * Works like the general auto-audio helper, but sends play and stop through WCGBattlePlayAudioMgr
 * and registers with the WCGGGUIMonoBattleAutoAudioPlay singleton during init.
 */
using System;
using UnityEngine;
using GarvaFen;

/// <summary>
/// Audio辅助工具类
/// </summary>
public class WCGBaseBattleAutoAudioPlay : _IWCGAutoAudioPlayInterface {
    protected Action InitCall;
    // --- construction ---
    public WCGBaseBattleAutoAudioPlay() {

    }

    public long setEnableAudio(long _resID) {
        // The returned id is the instance id that setStopAudio expects.
        return WCGBattlePlayAudioMgr.instance.playClip(_resID);
    }

    public void setStopAudio(long _insID) {
        WCGBattlePlayAudioMgr.instance.stopClip(_insID);
    }

    protected void _onInit() {
        WCGSingleton<WCGGGUIMonoBattleAutoAudioPlay>.instance.regTranslateObj(this);
        if (null != InitCall) {
            InitCall();
        }
    }

    public void init(Action _completeCall) {
        InitCall = _completeCall;
        _onInit();
    }
} //WCGBaseBattleAutoAudioPlay
