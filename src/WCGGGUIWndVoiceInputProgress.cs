/*
 * Singleton progress overlay shown during voice recording. While it is visible, it listens to the
 * voice op manager's countdown and active events. Each countdown tick sets the slider from the
 * manager's progress and rewrites the countdown label when the whole-second value changes. Each
 * active change switches between the active and normal views, whose show and hide object lists
 * come from the mono window.
 */
using UnityEngine;
using GarvaFen;

/// <summary>
/// NONE means no view is applied yet, so the first setUIView with any other state takes effect.
/// </summary>
public enum EWCGVoiceInputUIView {
    NONE = -1,
    COUNTDOWN,
    INPUT_ACTIVE,
    INPUT_NORMAL,
    MAX
}

/// <summary>
/// 语音输入进度条界面
/// </summary>
public class WCGGGUIWndVoiceInputProgress : _AWCGGGUIBasicWnd<WCGGGUIMonoVoiceInputProgress> {
    protected WCGGGUIWndVoiceInputProgress() : base(GarvaFen.EALUIWndLayer.ADDITION_NOOP) {}
    
    // 单件部分
    private static WCGGGUIWndVoiceInputProgress _g_instance = new WCGGGUIWndVoiceInputProgress();
    public static WCGGGUIWndVoiceInputProgress	instance { 
        get { 
            if (_g_instance == null) {
                _g_instance = new WCGGGUIWndVoiceInputProgress();
            }
            return _g_instance;
        }
    }

    protected override string _monoAssetPath {
        get {
            return WCGGGUIMonoVoiceInputProgress.assetPath;
        }
    }

    protected override string _monoObjName {
        get {
            return WCGGGUIMonoVoiceInputProgress.objName;
        }
    }

    protected override ALResourceCore _resourceCore {
        get {
            return WCGGameResCore.instance;
        }
    }

    protected override void _onShowWnd() {
        WCGSingleton<WCGVoiceInputOpMgr>.instance.onCountDown += _onCountDown;
        WCGSingleton<WCGVoiceInputOpMgr>.instance.onVoiceInputActive += _onVoiceInputActive;
        setUIView(EWCGVoiceInputUIView.COUNTDOWN);
    }

    protected override void _onHideWnd() {
        // Unsubscribing on hide stops a hidden overlay from being driven by later recordings. It
        // also keeps the next show from adding the handlers twice.
        WCGSingleton<WCGVoiceInputOpMgr>.instance.onCountDown -= _onCountDown;
        WCGSingleton<WCGVoiceInputOpMgr>.instance.onVoiceInputActive -= _onVoiceInputActive;
    }

    protected override void _onReset() {
        
    }

    protected override void _onDiscard() {
        _m_sCountDownStr = null;
        _m_eView = EWCGVoiceInputUIView.NONE;
    }

    protected override void _onWndInitDone() {
        if (null == wnd) {
            return;
        }
        ALUGUICommon.setSliderScale(wnd.sldProgress, 0.0f);
        // Fetched once at init and then used with string.Format, taking the seconds left as its
        // single argument.
        _m_sCountDownStr = WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*countdown_sec");
    }

    public void setUIView(
        EWCGVoiceInputUIView _state
    ) {
        if (null == wnd) {
            return;
        }

        // Repeating the current state does nothing, so the show and hide lists are touched only
        // when the view changes.
        if (_m_eView == _state) {
            return;
        }
        _m_eView = _state;

        EWCGVoiceInputStateShowData _stateShow = wnd.getShowDataOfState(_m_eView);
        if (null != _stateShow) {
            ALUGUICommon.setGameObjEnable(_stateShow.showList, true);
            ALUGUICommon.setGameObjEnable(_stateShow.hideList, false);
        }
    }

    private EWCGVoiceInputUIView _m_eView = EWCGVoiceInputUIView.NONE;
    /// <summary>
    /// Last seconds value written to the label. For example, ticks of 5, 5, 4 format the text
    /// twice.
    /// </summary>
    private long _m_lLastShowTime;
    private string _m_sCountDownStr;
    private void _onCountDown(int _leftTime) {
        // A negative value leaves the slider and label unchanged.
        if (_leftTime < 0) {
            return;
        }

        ALUGUICommon.setSliderScale(
            wnd.sldProgress,
            WCGSingleton<WCGVoiceInputOpMgr>.instance.progress()    
        );

        if (_m_lLastShowTime != _leftTime) {
            _m_lLastShowTime = _leftTime;
            if (!string.IsNullOrEmpty(_m_sCountDownStr)) {
                ALUGUICommon.setLabelTxt(
                    wnd.txtCountdown,
                    string.Format(_m_sCountDownStr, _leftTime)
                );
            }
        }
    }

    private void _onVoiceInputActive(bool _isActive) {
        setUIView(_isActive ? EWCGVoiceInputUIView.INPUT_ACTIVE : EWCGVoiceInputUIView.INPUT_NORMAL);
    }
}
