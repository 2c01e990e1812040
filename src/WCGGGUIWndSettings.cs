/*
 * Runs the tabbed settings window. At init it builds a tab controller for each view tab and
 * subscribes to its click event. It then tracks the open tab both as an enum value and as the
 * controller that is toggled on. Each show selects BASIC, shows the user-center tab only when the
 * SDK holds user-center messages, and shows the feedback tab only when the general config enables
 * feedback. Selecting a tab toggles the controllers and asks the settings addition scene to reset
 * its bar for that type.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIWndSettings : _AWCGGGUIBasicWnd<WCGGGUIMonoSettings>
{
    //-----------Public---------------
    public WCGGGUIWndSettings(EALUIWndLayer _layer) : base (_layer) { }

    /// <summary>
    /// Lazily creates the shared window on the NORMAL layer the first time it is read.
    /// </summary>
    public static WCGGGUIWndSettings instance
    {
        get
        {
            if (_m_gInstance == null)
            {
                _m_gInstance = new WCGGGUIWndSettings(EALUIWndLayer.NORMAL);
            }
            return _m_gInstance;
        }
    }
    public long showSerializeId { get { return _m_lShowSerializeId; } }
    //-----------Protected Override---------------
    protected override string _monoAssetPath { get { return WCGGGUIMonoSettings.assetPath; } }
    protected override string _monoObjName { get { return WCGGGUIMonoSettings.objName; } }
    protected override ALResourceCore _resourceCore { get { return WCGGameResCore.instance; } }
    /// <summary>
    /// The current tab is cleared and every controller is discarded, but the list object is kept
    /// and emptied, so a later init can fill it again.
    /// </summary>
    protected override void _onDiscard()
    {
        _m_eCurTab = EWCGSettingsType.NONE;
        _m_wCurTab = null;
        if (_m_lTabList != null) {
            for (int _i = 0; _i < _m_lTabList.Count; _i++) {
                _m_lTabList[_i].discard();
            }
            _m_lTabList.Clear();
        }
        
    }
    /// <summary>
    /// Setting the current tab to NONE on hide stops _onTabClicked from skipping a tab that was
    /// open the last time the window was shown.
    /// </summary>
    protected override void _onHideWnd()
    {
        _m_eCurTab = EWCGSettingsType.NONE;
    }
    protected override void _onReset()
    {
    }
    protected override void _onShowWnd()
    {
        _selectTab(EWCGSettingsType.BASIC);
        _setUserTabActive();
        _setFeedbackTabActive();
    }
    /// <summary>
    /// The search stops at the first USER_CENTER controller. If there is none, nothing changes;
    /// otherwise that tab is hidden when the SDK message list is null or empty.
    /// </summary>
    private void _setUserTabActive() {
        if (_m_lTabList == null) {
            return;
        }
        WCGGGUIWndSettingsTab _user = null;
        for (int _i = 0; _i < _m_lTabList.Count; _i++) {
            if (_m_lTabList[_i] == null) {
                continue;
            }
            if (_m_lTabList[_i].wnd.type == EWCGSettingsType.USER_CENTER) {
                _user = _m_lTabList[_i];
                break;
            }
        }
        if (_user == null) {
            return;
        }
        if (WCGSingleton<WCGSDKDataMgr>.instance.sdkUserCenterMsgList == null || WCGSingleton<WCGSDKDataMgr>.instance.sdkUserCenterMsgList.Count == 0) {
            _user.hideWnd();
        } else {
            _user.showWnd();
        }
    }
    private void _setFeedbackTabActive() {
        if (_m_lTabList == null) {
            return;
        }
        WCGGGUIWndSettingsTab _feed = null;
        for (int _i = 0; _i < _m_lTabList.Count; _i++) {
            if (_m_lTabList[_i] == null) {
                continue;
            }
            if (_m_lTabList[_i].wnd.type == EWCGSettingsType.FEED_BACK) {
                _feed = _m_lTabList[_i];
                break;
            }
        }
        if (_feed == null) {
            return;
        }
        // The feedback tab's visibility follows the enableFeedback flag in the general reference
        // config.
        if (WCGSingleton<WCGRefCoreMgr>.instance.general.enableFeedback) {
            _feed.showWnd();
        } else {
            _feed.hideWnd();
        }
    }
    protected override void _onWndInitDone()
    {
        if ( wnd == null ) {
            return ;
        }
        _initTabObj();
    }
    //-----------Public Method---------------
    public void showWnd(EWCGSettingsType _tabView, long _showSerializeId) {
        _m_lShowSerializeId = _showSerializeId;
        base.showWnd();
        _onTabClicked(_tabView);
    }
    //-----------Logic---------------
    void _initTabObj()
    {
        if (wnd.tabList != null)
        {
            WCGGGUIMonoSettingsTab _mono = null;
            for (int _i = 0; _i < wnd.tabList.Count; _i++)
            {
                _mono = wnd.tabList[_i];
                if (_mono == null)
                {
                    continue;
                }
                if (_mono.type == EWCGSettingsType.VIDEO) {
                    int _curLv = 0;
                    if (_curLv < 9) {
                        ALUGUICommon.setGameObjEnable(_mono, false);
                        continue;
                    }
                }
                WCGGGUIWndSettingsTab _wnd = new WCGGGUIWndSettingsTab(wnd.tabList[_i]);
                _m_lTabList.Add(_wnd);
                _wnd.clickEvent += _onTabClicked;
            }
        }
        ALUGUICommon.combineBtnClick(wnd.returnBtn, _onReturnBtnClicked);
    }
    /// <summary>
    /// A click on the tab that is already current is ignored, so the addition scene's bar is not
    /// reset again.
    /// </summary>
    void _onTabClicked(EWCGSettingsType _type) {
        if (_type == _m_eCurTab)
        {
            return;
        }
        _selectTab(_type);
    }
    void _onReturnBtnClicked(GameObject _btn) {
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
    }
    void _selectTab(EWCGSettingsType _type) {
        _m_eCurTab = _type;
        _resetTab(_type);
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneSettings>.instance.resetBar(_type);
    }
    /// <summary>
    /// The previous controller is toggled off first, and then the first controller whose type
    /// matches is toggled on. If none matches, _m_wCurTab still points at the previous controller,
    /// which is now off.
    /// </summary>
    void _resetTab(EWCGSettingsType _type) {
        if (_m_wCurTab != null)
        {
            _m_wCurTab.setToggleState(false);
        }
        WCGGGUIWndSettingsTab _tab = null;
        for ( int _i = 0; _i < _m_lTabList.Count; _i++ ) {
            _tab = _m_lTabList[_i];
            if ( _tab == null || _tab.wnd == null ) {
                continue;
            }
            if ( _tab.wnd.type == _type ) {
                _m_wCurTab = _tab;
                _tab.setToggleState(true);
                break;
            }
        }
    }
    //-----------property---------------
    static WCGGGUIWndSettings _m_gInstance;

    EWCGSettingsType _m_eCurTab;
    WCGGGUIWndSettingsTab _m_wCurTab;
    /// <summary>
    /// Created with the field, so _resetTab can loop over it safely before init.
    /// </summary>
    List<WCGGGUIWndSettingsTab> _m_lTabList = new List<WCGGGUIWndSettingsTab>();
    long _m_lShowSerializeId = 0;
}
