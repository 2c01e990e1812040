/*
 * Drives the settings screen as an additional UI scene: a frame window plus one tab window at a
 * time. Entering loads the frame and the basic tab in parallel and also enters the version scene;
 * a step counter marks the scene initialised after both loads. showScene opens the frame on the
 * basic tab, resetBar swaps the visible tab, and hideScene and quitting hide or discard every tab
 * window. A show serial id, bumped by each show and hide, is passed into the settings window by
 * _initShow. resetBar compares it with the window's showSerializeId, so a tab switch meant for an
 * earlier showing is dropped.
 */
using System;
using GarvaFen;

//=============================================
//  设置场景
//=============================================
public class WCGGGUIAddSceneSettings : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneSettings> {
    /// <summary>
    /// Counts the window loads started on entering; it is created in _onEnterScene and set to null
    /// on quit.
    /// </summary>
    private ALStepCounter _m_scStep;
    /// <summary>
    /// Show serial id, incremented by every showScene and hideScene call.
    /// </summary>
    private long _m_lShowSerializeId;

    protected override void _onEnterScene() {
        _m_scStep = new ALStepCounter();
        // Two steps: the settings window and the basic tab; the version scene entered below is not
        // counted.
        _m_scStep.chgTotalStepCount(2);
        _m_scStep.regAllDoneDelegate(setSceneInited);
        WCGGGUIWndSettings.instance.load(_m_scStep.addDoneStepCount);
        WCGGGUIWndSettingsBasic.instance.load(_m_scStep.addDoneStepCount);
        WCGPUIAddSceneVersion.instance.enterScene();
    }

    protected override void _onQuitScene() {
        WCGGGUIWndSettings.instance.discard();
        WCGGGUIWndSettingsBasic.instance.discard();
        WCGGGUIWndSettingsPush.instance.discard();
        WCGGGUIWndEditQuickMessage.instance.discard();
        WCGGGUIWndSettingsVideo.instance.discard();
        WCGPUIAddSceneVersion.instance.quitScene();
        WCGGGUIWndSDKUserCenter.instance.discard();
        WCGGGUIWndSettingsFeedback.instance.discard();
        // The counter only exists after _onEnterScene, hence the null check.
        if (null != _m_scStep)
            _m_scStep.resetAll();
        _m_scStep = null;
    }

    protected override void _onSceneInited() {
    }

    public void hideScene(Action _delegate) {
        // Raising the id first makes any resetBar callback for the previous showing fail its id
        // check.
        ++_m_lShowSerializeId;
        // Nothing to hide when the scene was never entered, but the callback still runs so callers
        // can rely on it.
        if (!isEntered) {
            if (null != _delegate)
                _delegate();

            return;
        }

        WCGGGUIWndSettings.instance.hideWnd();
        WCGGGUIWndSettingsBasic.instance.hideWnd();
        WCGGGUIWndSettingsPush.instance.hideWnd();
        WCGGGUIWndEditQuickMessage.instance.hideWnd();
        WCGGGUIWndSettingsVideo.instance.hideWnd();
        WCGPUIAddSceneVersion.instance.hideScene();
        WCGGGUIWndSDKUserCenter.instance.hideWnd();
        WCGGGUIWndSettingsFeedback.instance.hideWnd();
        if (null != _delegate)
            _delegate();
    }

    /// <summary>
    /// Hides only the tab windows, leaving the settings frame and version scene visible, then runs
    /// the callback straight away.
    /// </summary>
    private void _hideAllTabView(Action _delegate) {
        WCGGGUIWndSettingsBasic.instance.hideWnd();
        WCGGGUIWndSettingsPush.instance.hideWnd();
        WCGGGUIWndEditQuickMessage.instance.hideWnd();
        WCGGGUIWndSettingsVideo.instance.hideWnd();
        WCGGGUIWndSDKUserCenter.instance.hideWnd();
        WCGGGUIWndSettingsFeedback.instance.hideWnd();

        if (null != _delegate)
            _delegate();
    }

    public void showScene() {
        // New id for this showing; _initShow hands it to the settings window so later resetBar
        // calls can match it.
        ++_m_lShowSerializeId;
        if (!isEntered) {
            enterScene();
            // The init delegate runs _initShow once setSceneInited fires, that is after the step
            // counter has seen both loads.
            regInitDelegate(
                () => {
                    _initShow(EWCGSettingsType.BASIC);
                }
            );
        } else {
            _initShow(EWCGSettingsType.BASIC);    
        }
    }

    public void resetBar(EWCGSettingsType _type) {
        _hideAllTabView(
            () => {
                // Example: showScene raises the id to 1 and passes 1 to the window; hideScene
                // raises it to 2, so here 2 differs from 1 and the switch is dropped.
                if (_m_lShowSerializeId != WCGGGUIWndSettings.instance.showSerializeId)
                    return;
                // A type not listed below leaves every tab hidden.
                if (EWCGSettingsType.BASIC == _type) {
                    _showSettingsBasic();
                } else if (EWCGSettingsType.PUSH == _type) {
                    _showSettingsPush();
                } else if (EWCGSettingsType.QUICK_MSG == _type) {
                    _showSettingsEditQuickMessage();
                } else if (EWCGSettingsType.VIDEO == _type) {
                    _showSettingsVideo();
                } else if (EWCGSettingsType.USER_CENTER == _type) {
                    _showSDKUserCenter();
                } else if (EWCGSettingsType.FEED_BACK == _type) {
                    _showFeedback();
                }
            }
        );
    }

    /// <summary>
    /// Shows the frame on the requested tab with the current id, together with the version scene.
    /// </summary>
    private void _initShow(EWCGSettingsType _tabView) {
        WCGGGUIWndSettings.instance.showWnd(_tabView, _m_lShowSerializeId);
        WCGPUIAddSceneVersion.instance.showScene();
    }
    /// <summary>
    /// Each _show helper shows its tab at once if loaded, otherwise loads it and shows it from the
    /// load callback; only the basic tab is loaded on entering.
    /// </summary>
    private void _showSettingsBasic() {
        if (WCGGGUIWndSettingsBasic.instance.isLoaded) {
            WCGGGUIWndSettingsBasic.instance.showWnd();
        } else {
            WCGGGUIWndSettingsBasic.instance.load(
                () => {
                    WCGGGUIWndSettingsBasic.instance.showWnd();
                }
            );
        }
    }

    private void _showSettingsPush() {
        if (WCGGGUIWndSettingsPush.instance.isLoaded) {
            WCGGGUIWndSettingsPush.instance.showWnd();
        } else {
            WCGGGUIWndSettingsPush.instance.load(
                () => {
                    WCGGGUIWndSettingsPush.instance.showWnd();
                }
            );
        }
    }

    private void _showSettingsVideo() {
        if (WCGGGUIWndSettingsVideo.instance.isLoaded) {
            WCGGGUIWndSettingsVideo.instance.showWnd();
        } else {
            WCGGGUIWndSettingsVideo.instance.load(
                () => {
                    WCGGGUIWndSettingsVideo.instance.showWnd();
                }
             );
        }
    }

    private void _showSettingsEditQuickMessage() {
        if (WCGGGUIWndEditQuickMessage.instance.isLoaded) {
            WCGGGUIWndEditQuickMessage.instance.showWnd();
        } else {
            WCGGGUIWndEditQuickMessage.instance.load(
                () => {
                    WCGGGUIWndEditQuickMessage.instance.showWnd();
                }
            );
        }
    }

    private void _showSDKUserCenter() {
        if (WCGGGUIWndSDKUserCenter.instance.isLoaded) {
            WCGGGUIWndSDKUserCenter.instance.showWnd();
        } else {
            WCGGGUIWndSDKUserCenter.instance.load(
                () => {
                    WCGGGUIWndSDKUserCenter.instance.showWnd();
                }
                );
        }
    }

    private void _showFeedback() {
        if (WCGGGUIWndSettingsFeedback.instance.isLoaded) {
            WCGGGUIWndSettingsFeedback.instance.showWnd();
        } else {
            WCGGGUIWndSettingsFeedback.instance.load(
                () => {
                    WCGGGUIWndSettingsFeedback.instance.showWnd();
                }
            );
        }
    }
}
