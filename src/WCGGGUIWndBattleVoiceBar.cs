/*
 * Shows the battle voice controls as one shared window. When the prefab loads, its voice child is
 * wrapped in `WCGGGUIWndCommonVoice`, whose microphone and speaker clicks go to
 * `WCGBattleVoiceMgr`. Each show refreshes the controls and decides whether voice is enabled.
 */
using UnityEngine;

using GarvaFen;

public class WCGGGUIWndBattleVoiceBar : _AWCGGGUIBasicWnd<WCGGGUIMonoBattleVoiceBar> {
    /// <summary>
    /// Created lazily on first access through `instance`.
    /// </summary>
    private static WCGGGUIWndBattleVoiceBar _g_instance = null;
    public static WCGGGUIWndBattleVoiceBar instance {
        get {
            if(_g_instance == null) {
                _g_instance = new WCGGGUIWndBattleVoiceBar();
            }
            return _g_instance;
        }
    }

    WCGGGUIWndCommonVoice _m_wVoice = null;

    public WCGGGUIWndBattleVoiceBar() : base(GarvaFen.EALUIWndLayer.NORMAL) {
    }

    /// <summary>
    /// Holds the last value passed to `setEnable`, even when no voice sub-window exists.
    /// </summary>
    bool _m_bIsEnableVoice = false;
    public bool isEnable {
        get { return _m_bIsEnableVoice; }
    }

    #region mono
    protected override string _monoAssetPath { get { return WCGGGUIMonoBattleVoiceBar.assetPath; } }
    protected override string _monoObjName { get { return WCGGGUIMonoBattleVoiceBar.objName; } }
    protected override GarvaFen.ALResourceCore _resourceCore { get { return WCGGameResCore.instance; } }
    #endregion

    protected override void _onDiscard() {
        if(_m_wVoice != null) {
            _m_wVoice.discard();
        }
        _m_wVoice = null;
    }

    protected override void _onHideWnd() {
    }

    protected override void _onReset() {
        if (_m_wVoice != null) {
            _m_wVoice.resetWnd();
        }
    }

    protected override void _onShowWnd() {
        if(_m_wVoice != null){
            _m_wVoice.showWnd();
        }
        showVoice();
    }
    protected override void _onWndInitDone() {
        if (null == wnd) { return; }

        if(null != wnd.voice) {
            _m_wVoice = new WCGGGUIWndCommonVoice(wnd.voice);
        }

        if (_m_wVoice != null) {
            _m_wVoice.onClickMicroBtn = _onClickMicroBtn;
            _m_wVoice.onClickSpeakerBtn = _onClickSpeakerBtn;
        }

    }

    void showVoice() {
        if(_m_wVoice == null) {
            return;
        }

        _m_wVoice.refresh();
        // Voice is enabled only in a normal battle stage whose own camp has more than one group,
        // and then only if the talk manager has not disabled voice. Every other case disables it.
        if (_AWCGGStageBattle.instance is WCGGStageBattleNormal && _AWCGGStageBattle.instance.BattleMgr.SelfTeam.campInfo.campObj.group_list.Count>1) {
            setEnable(!WCGSingleton<LANRARIAYouMeTalkMgr>.instance.isDisableVoice);
        }else {
            setEnable(false);
        }
    }

    void _onClickMicroBtn(bool _isOn) {
        WCGSingleton<WCGBattleVoiceMgr>.instance.setMicroOn(_isOn);
    }

    void _onClickSpeakerBtn(bool _isOn) {
        WCGSingleton<WCGBattleVoiceMgr>.instance.setSpeakerOn(_isOn);
    }

    /******************************************************/
    public void setEnable(bool _isEnable) {
        // The flag is stored before the null check, so `isEnable` reports the request even if the
        // controls are absent.
        _m_bIsEnableVoice = _isEnable;
        if(_m_wVoice == null) {
            return;
        }

        _m_wVoice.setIsEnableVoice(_isEnable);
    }


}
