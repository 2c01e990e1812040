/*
 * Runs the options window: it wires the view's buttons to handlers and wraps four groups of
 * two-state tab items (audio, threaded battle logic, high frame rate, battle card level) in
 * controller objects whose click delegates call back into this class. Each group keeps one current
 * item. Picking a different item deselects the old one, selects the new one and writes the item's
 * Open flag to WCGGameSetting. Each time the window is shown, the stored settings are pushed back
 * into the tabs through those same click handlers, so the selection and the stored value stay in
 * step. Reset and discard walk the same lists, and discard also unhooks the delegates. The
 * remaining buttons hand off to the UI queue manager or SDK managers, or quit the application.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using GarvaFen;

/// <summary>
/// Options window on the ADDITION layer, backed by WCGGGUIMonoSetOption and loaded through
/// WCGGameResCore.
/// </summary>
public class WCGGGUIWndSetOption : _AWCGGGUIBasicWnd<WCGGGUIMonoSetOption> {
    /// <summary>
    /// 静态对象
    /// </summary>
    static WCGGGUIWndSetOption _g_instance = new WCGGGUIWndSetOption();
    /// <summary>
    /// Returns the shared window. The field is filled when the class loads, and a new window is
    /// built here only if that field is null.
    /// </summary>
    public static WCGGGUIWndSetOption instance {
        get {
            if (_g_instance == null) {
                _g_instance = new WCGGGUIWndSetOption();
            }
            return _g_instance;
        }
    }

    /// <summary>
    /// 当前是否打开音效
    /// </summary>
    WCGGGUIWndCommonAudioSwitchTabItem _m_wCurrentSelectAudioTab = null;
    /// <summary>
    /// 打开音效
    /// </summary>
    List<WCGGGUIWndCommonAudioSwitchTabItem> _m_lAudioTabItemList = null;
    /// <summary>
    /// 当前是否使用多线程
    /// </summary>
    WCGGGUIWndCommonUsingThreadTabItem _m_wCurrentUsingThreadTab = null;
    /// <summary>
    /// 多线程开关
    /// </summary>
    List<WCGGGUIWndCommonUsingThreadTabItem> _m_lUsingThreadTabItemList = null;



    /// <summary>
    /// 当前是否关闭高刷
    /// </summary>
    WCGGGUIWndCommonHighFrameSwitchTabItem _m_wCurrentHighFrameTab = null;
    /// <summary>
    /// 关闭高刷
    /// </summary>
    List<WCGGGUIWndCommonHighFrameSwitchTabItem> _m_lHighFrameTabItemList = null;

    /// <summary>
    /// Scratch references that the loops below reuse in place of locals. After a loop each one
    /// holds the last item it visited, and none carries meaning from one call to the next.
    /// </summary>
    WCGGGUIWndCommonAudioSwitchTabItem _m_wTempAudioItem = null;
    WCGGGUIWndCommonUsingThreadTabItem _m_wTempUsingThreadItem = null;
    WCGGGUIWndCommonHighFrameSwitchTabItem _m_wTempHighFrameItem = null;
    WCGGGUIWndCommonShowBattleCardLevelTabItem _m_wTempShowBattleCardLevelItem = null;
    /// <summary>
    /// Selected item of the card-level group, or null before the first refresh. It follows the same
    /// one-selected rule as the other current-tab fields.
    /// </summary>
    WCGGGUIWndCommonShowBattleCardLevelTabItem _m_wCurrentShowBattleCardLevelTab = null;
    List<WCGGGUIWndCommonShowBattleCardLevelTabItem> _m_lShowBattleCardLevelTabItemList = null;


    /// <summary>
    /// Every instance is placed on the ADDITION UI layer.
    /// </summary>
    public WCGGGUIWndSetOption() : base(GarvaFen.EALUIWndLayer.ADDITION) { }

    #region inherited methods
    protected override string _monoAssetPath {
        get {
            return WCGGGUIMonoSetOption.assetPath;
        }
    }
    protected override string _monoObjName {
        get {
            return WCGGGUIMonoSetOption.objName;
        }
    }
    protected override ALResourceCore _resourceCore {
        get {
            return WCGGameResCore.instance;
        }
    }
    /// <summary>
    /// Showing the window always re-reads the stored settings, so the tabs match them even if the
    /// values changed while the window was hidden.
    /// </summary>
    protected override void _onShowWnd() {
        _refreshWidnow();
    }
    protected override void _onHideWnd() {
    }
    /// <summary>
    /// Calls resetWnd on every wrapped item in all four groups, skipping null entries. The
    /// current-selection fields are left as they are, and a null list is skipped.
    /// </summary>
    protected override void _onReset() {
        if (_m_lAudioTabItemList != null) {
            for (int _i = 0; _i < _m_lAudioTabItemList.Count; _i++) {
                _m_wTempAudioItem = _m_lAudioTabItemList[_i];
                if (_m_wTempAudioItem == null) {
                    continue;
                }
                _m_wTempAudioItem.resetWnd();
            }
        }
        if (_m_lUsingThreadTabItemList != null) {
            for (int _i = 0; _i < _m_lUsingThreadTabItemList.Count; _i++) {
                _m_wTempUsingThreadItem = _m_lUsingThreadTabItemList[_i];
                if (_m_wTempUsingThreadItem == null) {
                    continue;
                }
                _m_wTempUsingThreadItem.resetWnd();
            }
        }
        if (_m_lHighFrameTabItemList != null) {
            for (int _i = 0; _i < _m_lHighFrameTabItemList.Count; _i++) {
                _m_wTempHighFrameItem = _m_lHighFrameTabItemList[_i];
                if (_m_wTempHighFrameItem == null) {
                    continue;
                }
                _m_wTempHighFrameItem.resetWnd();
            }
        }
        if (_m_lShowBattleCardLevelTabItemList != null) {
            for (int _i = 0; _i < _m_lShowBattleCardLevelTabItemList.Count; _i++) {
                _m_wTempShowBattleCardLevelItem = _m_lShowBattleCardLevelTabItemList[_i];
                if (_m_wTempShowBattleCardLevelItem == null) {
                    continue;
                }
                _m_wTempShowBattleCardLevelItem.resetWnd();
            }
        }


    }
    /// <summary>
    /// Each item's click handler is removed before the item is discarded, so a discarded item no
    /// longer calls into this window. The lists are then set to null, and _onWndInitDone must run
    /// again before the tab groups work.
    /// </summary>
    protected override void _onDiscard() {
        if (_m_lAudioTabItemList != null) {
            for (int _i = 0; _i < _m_lAudioTabItemList.Count; _i++) {
                _m_wTempAudioItem = _m_lAudioTabItemList[_i];
                if (_m_wTempAudioItem == null) {
                    continue;
                }
                _m_wTempAudioItem.clickDelegate -= _OnClickAudioSwitchTabItem;
                _m_wTempAudioItem.discard();
            }
        }
        _m_lAudioTabItemList.Clear();
        _m_lAudioTabItemList = null;
        if (_m_lUsingThreadTabItemList != null) {
            for (int _i = 0; _i < _m_lUsingThreadTabItemList.Count; _i++) {
                _m_wTempUsingThreadItem = _m_lUsingThreadTabItemList[_i];
                if (_m_wTempUsingThreadItem == null) {
                    continue;
                }
                _m_wTempUsingThreadItem.clickDelegate -= _OnClickUsingThreadSwitchTabItem;
                _m_wTempUsingThreadItem.discard();
            }
        }
        _m_lUsingThreadTabItemList.Clear();
        _m_lUsingThreadTabItemList = null;
        if (_m_lHighFrameTabItemList != null) {
            for (int _i = 0; _i < _m_lHighFrameTabItemList.Count; _i++) {
                _m_wTempHighFrameItem = _m_lHighFrameTabItemList[_i];
                if (_m_wTempHighFrameItem == null) {
                    continue;
                }
                _m_wTempHighFrameItem.clickDelegate -= _onClickHighSwitchTabItem;
                _m_wTempHighFrameItem.discard();
            }
        }
        _m_lHighFrameTabItemList.Clear();
        _m_lHighFrameTabItemList = null;
        if (_m_lShowBattleCardLevelTabItemList != null) {
            for (int _i = 0; _i < _m_lShowBattleCardLevelTabItemList.Count; _i++) {
                _m_wTempShowBattleCardLevelItem = _m_lShowBattleCardLevelTabItemList[_i];
                if (_m_wTempShowBattleCardLevelItem == null) {
                    continue;
                }
                _m_wTempShowBattleCardLevelItem.clickDelegate -= _onClickShowBattleCardLevel;
                _m_wTempShowBattleCardLevelItem.discard();
            }
        }
        _m_lShowBattleCardLevelTabItemList.Clear();
        _m_lShowBattleCardLevelTabItemList = null;

    }
    /// <summary>
    /// Nothing is bound when the view is missing, and the tab lists then stay null, which every
    /// loop over them allows for.
    /// </summary>
    protected override void _onWndInitDone() {
        if (wnd == null) {
            return;
        }
        ALUGUICommon.combineBtnClick(wnd.battleFogOnBtn, _onClickBattleFogOn);
        ALUGUICommon.combineBtnClick(wnd.battleFogOffBtn, _onClickBattleFogOff);
        ALUGUICommon.combineBtnClick(wnd.objectShadowOnBtn, _onClickObjectShadowOn);
        ALUGUICommon.combineBtnClick(wnd.objectShadowOffBtn, _onClickObjectShadowOff);
        ALUGUICommon.combineBtnClick(wnd.unitEffectsOnBtn, _onClickUnitEffectsOn);
        ALUGUICommon.combineBtnClick(wnd.unitEffectsOffBtn, _onClickUnitEffectsOff);
        ALUGUICommon.combineBtnClick(wnd.qualityHightBtn, _onClickQualityHight);
        ALUGUICommon.combineBtnClick(wnd.qualityLowBtn, _onClickQualityLow);
        ALUGUICommon.combineBtnClick(wnd.qualityMidBtn, _onClickQualityMid);
        ALUGUICommon.combineBtnClick(wnd.closeBtn, _onClickCloseWnd);
        ALUGUICommon.combineBtnClick(wnd.btnQuit, _onClickCloseWnd);
        ALUGUICommon.combineBtnClick(wnd.btnChgLangeage, _onClickChangedLanguageBtn);
        ALUGUICommon.combineBtnClick(wnd.btnBindGuest, _onClickBindGuest);
        // The bind-guest button is shown only when the bind manager's isBindGuest() returns true
        // at init time; it is not updated again on later shows.
        ALUGUICommon.setGameObjEnable(wnd.btnBindGuest, WCGSingleton<WCGSDKBindMgr>.instance.isBindGuest());
        ALUGUICommon.combineBtnClick(wnd.btnLogout, _onClickLogoutBtn);
        ALUGUICommon.combineBtnClick(wnd.btnNotice, _onClickNoticeBtn);
        ALUGUICommon.combineBtnClick(wnd.btnCustomerService, _onClickCustomerServiceBtn);
        ALUGUICommon.combineBtnClick(wnd.btnQuickMessage, _onClickQuickMessageBtn);
        // The contact email label comes from the login configuration held by the config manager.
        ALUGUICommon.setLabelTxt(wnd.txtCustomerServiceEmail, WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.customerServiceEmail);

        // Fresh lists are built on every init, replacing whatever an earlier init left behind.
        _m_lAudioTabItemList = new List<WCGGGUIWndCommonAudioSwitchTabItem>();
        _m_lUsingThreadTabItemList = new List<WCGGGUIWndCommonUsingThreadTabItem>();
        _m_lHighFrameTabItemList = new List<WCGGGUIWndCommonHighFrameSwitchTabItem>();
        _m_lShowBattleCardLevelTabItemList = new List<WCGGGUIWndCommonShowBattleCardLevelTabItem>();
        _m_wCurrentSelectAudioTab = null;
        if (wnd.audioTabList != null) {
            WCGGGUIMonoCommonAudioSwitchTabItem _temp = null;
            WCGGGUIWndCommonAudioSwitchTabItem _tempWnd = null;
            // Null view entries are skipped, so the controller list can be shorter than the view
            // list and its indices need not match.
            for (int _i = 0; _i < wnd.audioTabList.Count; _i++) {
                _temp = wnd.audioTabList[_i];
                if (_temp == null) {
                    continue;
                }
                _tempWnd = new WCGGGUIWndCommonAudioSwitchTabItem(_temp);
                _m_lAudioTabItemList.Add(_tempWnd);
                _tempWnd.clickDelegate += _OnClickAudioSwitchTabItem;
            }
            // The current selection starts as null on purpose. The click handler ignores a click
            // on the item that is already current, so a null start lets the first refresh select
            // the matching item and store its value.
            _m_wCurrentSelectAudioTab = null;
        }

        _m_wCurrentUsingThreadTab = null;
        if (wnd.usingThreadTabList != null) {
            WCGGGUIMonoCommonUsingThreadTabItem _temp = null;
            WCGGGUIWndCommonUsingThreadTabItem _tempWnd = null;
            for (int _i = 0; _i < wnd.usingThreadTabList.Count; _i++) {
                _temp = wnd.usingThreadTabList[_i];
                if (_temp == null) {
                    continue;
                }
                _tempWnd = new WCGGGUIWndCommonUsingThreadTabItem(_temp);
                _m_lUsingThreadTabItemList.Add(_tempWnd);
                _tempWnd.clickDelegate += _OnClickUsingThreadSwitchTabItem;
            }
            _m_wCurrentSelectAudioTab = null;
        }
        _m_wCurrentHighFrameTab = null;
        if (wnd.highFrameTabList != null) {
            WCGGGUIMonoCommonHighFrameSwitchTabItem _temp = null;
            WCGGGUIWndCommonHighFrameSwitchTabItem _tempWnd = null;
            for (int _i = 0; _i < wnd.highFrameTabList.Count; _i++) {
                _temp = wnd.highFrameTabList[_i];
                if (_temp == null) {
                    continue;
                }
                _tempWnd = new WCGGGUIWndCommonHighFrameSwitchTabItem(_temp);
                _m_lHighFrameTabItemList.Add(_tempWnd);
                _tempWnd.clickDelegate += _onClickHighSwitchTabItem;
            }
            _m_wCurrentSelectAudioTab = null;
        }
        _m_wCurrentShowBattleCardLevelTab = null;
        if (wnd.showBattleCardLevelList != null) {
            WCGGGUIMonoCommonShowBattleCardLevelTabItem _temp = null;
            WCGGGUIWndCommonShowBattleCardLevelTabItem _tempWnd = null;
            for (int _i = 0; _i < wnd.showBattleCardLevelList.Count; _i++) {
                _temp = wnd.showBattleCardLevelList[_i];
                if (_temp == null) {
                    continue;
                }
                _tempWnd = new WCGGGUIWndCommonShowBattleCardLevelTabItem(_temp);
                _m_lShowBattleCardLevelTabItemList.Add(_tempWnd);
                _tempWnd.clickDelegate += _onClickShowBattleCardLevel;
            }
        }
        // The quit-app button is enabled and wired on every init.
        ALUGUICommon.setGameObjEnable(wnd.quiteAppBtn);
        ALUGUICommon.combineBtnClick(wnd.quiteAppBtn, _onClickQuiteAppBtn);

    }
    #endregion

    #region logics
    /// <summary>
    /// For each group, every item whose Open flag equals the stored setting is passed to that
    /// group's click handler, which selects it and writes the same value back. Example: usingAudio
    /// is true and the items are [Open=true, Open=false]; item 0 is selected and
    /// setUsingAudio(true) runs again. If several items match, the last one wins. If none match,
    /// the earlier selection stays.
    /// </summary>
    void _refreshWidnow() {
        _setLanguage();
        if (_m_lAudioTabItemList != null) {
            for (int _i = 0; _i < _m_lAudioTabItemList.Count; _i++) {
                _m_wTempAudioItem = _m_lAudioTabItemList[_i];
                if (_m_wTempAudioItem == null) {
                    continue;
                }
                if (_m_wTempAudioItem.Open == WCGGameSetting.instance.usingAudio) {
                    _OnClickAudioSwitchTabItem(_m_wTempAudioItem);
                }
            }
        }
        if (_m_lUsingThreadTabItemList != null) {
            for (int _i = 0; _i < _m_lUsingThreadTabItemList.Count; _i++) {
                _m_wTempUsingThreadItem = _m_lUsingThreadTabItemList[_i];
                if (_m_wTempUsingThreadItem == null) {
                    continue;
                }
                if (_m_wTempUsingThreadItem.Open == WCGGameSetting.instance.usingThreadDoBattleLogic) {
                    _OnClickUsingThreadSwitchTabItem(_m_wTempUsingThreadItem);
                }
            }
        }
        if (_m_lHighFrameTabItemList != null) {
            for (int _i = 0; _i < _m_lHighFrameTabItemList.Count; _i++) {
                _m_wTempHighFrameItem = _m_lHighFrameTabItemList[_i];
                if (_m_wTempHighFrameItem == null) {
                    continue;
                }
                if (_m_wTempHighFrameItem.Open == WCGGameSetting.instance.UsingHighFrame) {
                    _onClickHighSwitchTabItem(_m_wTempHighFrameItem);
                }
            }
        }
        if (_m_lShowBattleCardLevelTabItemList != null) {
            for (int _i = 0; _i < _m_lShowBattleCardLevelTabItemList.Count; _i++) {
                _m_wTempShowBattleCardLevelItem = _m_lShowBattleCardLevelTabItemList[_i];
                if (_m_wTempShowBattleCardLevelItem == null) {
                    continue;
                }
                if (_m_wTempShowBattleCardLevelItem.Open == WCGGameSetting.instance.showCardLevel) {
                    _onClickShowBattleCardLevel(_m_wTempShowBattleCardLevelItem);
                }
            }
        }
    }
    /// <summary>
    /// The lookup key is "#*language_name_" followed by the current language from WCGGameSetting,
    /// and its translation fills the language label.
    /// </summary>
    void _setLanguage() {
        string _lan = "#*language_name_" + WCGGameSetting.instance.getCurrentLanguage();
        ALUGUICommon.setLabelTxt(wnd.txtLanguage, WCGSingleton<WCGTextTranslate>.instance.getLanguage(_lan));
    }

    /// <summary>
    /// This handler and the eight after it only set their toggle's isOn to true and write no
    /// setting here. They do nothing when the view or the toggle is missing.
    /// </summary>
    void _onClickBattleFogOn(GameObject _go) {
        if (wnd != null && wnd.battleFogOn != null) {
            wnd.battleFogOn.isOn = true;
        }
    }
    void _onClickBattleFogOff(GameObject _go) {
        if (wnd != null && wnd.battleFogOff != null) {
            wnd.battleFogOff.isOn = true;
        }
    }
    void _onClickObjectShadowOn(GameObject _go) {
        if (wnd != null && wnd.objectShadowOn != null) {
            wnd.objectShadowOn.isOn = true;
        }
    }
    void _onClickObjectShadowOff(GameObject _go) {
        if (wnd != null && wnd.objectShadowOff != null) {
            wnd.objectShadowOff.isOn = true;
        }
    }
    void _onClickUnitEffectsOn(GameObject _go) {
        if (wnd != null && wnd.unitEffectsOn != null) {
            wnd.unitEffectsOn.isOn = true;
        }
    }
    void _onClickUnitEffectsOff(GameObject _go) {
        if (wnd != null && wnd.unitEffectsOff != null) {
            wnd.unitEffectsOff.isOn = true;
        }
    }
    void _onClickQualityHight(GameObject _go) {
        if (wnd != null && wnd.qualityHight != null) {
            wnd.qualityHight.isOn = true;
        }
    }
    void _onClickQualityLow(GameObject _go) {
        if (wnd != null && wnd.qualityLow != null) {
            wnd.qualityLow.isOn = true;
        }
    }
    void _onClickQualityMid(GameObject _go) {
        if (wnd != null && wnd.qualityMid != null) {
            wnd.qualityMid.isOn = true;
        }
    }
    /// <summary>
    /// Both the close button and btnQuit are bound here and roll back the UI queue the same way the
    /// Esc key does.
    /// </summary>
    void _onClickCloseWnd(GameObject _go) {
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
    }
    /// <summary>
    /// Opening language selection queues a node instead of opening a window directly.
    /// </summary>
    void _onClickChangedLanguageBtn(GameObject _go) {
        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIAddQueueLanguageSelectNode());
    }
    /// <summary>
    /// The options window is rolled back first, and then the SDK addition scene enters its bind
    /// flow.
    /// </summary>
    void _onClickBindGuest(GameObject _go) {
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneSDK>.instance.EnterSceneForSDKBind();
    }
    /// <summary>
    /// Logout runs only in the confirm callback of the two-button message. Choosing the cancel
    /// button does nothing here.
    /// </summary>
    void _onClickLogoutBtn(GameObject _go) {
        WCGPMesMgr.instance.showTwoBtnMes(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*logouttip"), WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*oklogout"), delegate() {
            WCGSingleton<WCGSDKDataMgr>.instance.logout();
        }, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*cancellogout"));
    }
    void _onClickNoticeBtn(GameObject _go) {
    }
    /// <summary>
    /// The configured customer-service URL is used only when it is non-null and longer than five
    /// characters; otherwise the fixed default here is opened. The request goes through the SDK
    /// protocol manager's reqOpenURL and is not opened by Unity directly.
    /// </summary>
    void _onClickCustomerServiceBtn(GameObject _go) {
        string _url = "http://www.support-site.example"; ;
        if (WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.customerServiceURL != null && WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.customerServiceURL.Length > 5)
            _url = WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.customerServiceURL;
        WCGSingleton<WCGSDKMainId005ProtocolMgr>.instance.reqOpenURL(_url);
    }
    /// <summary>
    /// 打开快速留言
    /// </summary>
    /// <param name="_go"></param>
    void _onClickQuickMessageBtn(GameObject _go) {
        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIAddQueueEditQuickMessageNode());
    }
    /// <summary>
    /// Application.Quit ends the player; it has no effect inside the Unity editor.
    /// </summary>
    void _onClickQuiteAppBtn(GameObject _go) {
        Application.Quit();
    }
    /// <summary>
    /// 点击当前是否音频条目
    /// </summary>
    /// <param name="_tabItem"></param>
    void _OnClickAudioSwitchTabItem(WCGGGUIWndCommonAudioSwitchTabItem _tabItem) {
        // A null item, or a click on the item already selected, returns early, so the setting is
        // not rewritten and the selection is never cleared by a second click.
        if (_tabItem == null || _m_wCurrentSelectAudioTab == _tabItem) {
            return;
        }
        if (_m_wCurrentSelectAudioTab != null) {
            _m_wCurrentSelectAudioTab.setSelected(false);
        }
        _m_wCurrentSelectAudioTab = _tabItem;
        _m_wCurrentSelectAudioTab.setSelected(true);
        // The stored value is the clicked item's Open flag, written after the visual selection has
        // changed.
        WCGGameSetting.instance.setUsingAudio(_tabItem.Open);
    }
    /// <summary>
    /// 是否使用多线程处理战斗逻辑
    /// </summary>
    /// <param name="_tabItem"></param>
    void _OnClickUsingThreadSwitchTabItem(WCGGGUIWndCommonUsingThreadTabItem _tabItem) {
        // Same single-selection rule as the audio group, applied to threaded battle logic.
        if (_tabItem == null || _m_wCurrentUsingThreadTab == _tabItem) {
            return;
        }
        if (_m_wCurrentUsingThreadTab != null) {
            _m_wCurrentUsingThreadTab.setSelected(false);
        }
        _m_wCurrentUsingThreadTab = _tabItem;
        _m_wCurrentUsingThreadTab.setSelected(true);
        WCGGameSetting.instance.setUsingThreadDoBattleLogic(_tabItem.Open);
    }
    /// <summary>
    /// 是否高刷
    /// </summary>
    /// <param name="_tabItem"></param>
    void _onClickHighSwitchTabItem(WCGGGUIWndCommonHighFrameSwitchTabItem _tabItem) {
        // Same single-selection rule, storing the high-frame flag through setHighFrame.
        if (_tabItem == null || _m_wCurrentHighFrameTab == _tabItem) {
            return;
        }
        if (_m_wCurrentHighFrameTab != null) {
            _m_wCurrentHighFrameTab.setSelected(false);
        }
        _m_wCurrentHighFrameTab = _tabItem;
        _m_wCurrentHighFrameTab.setSelected(true);
        WCGGameSetting.instance.setHighFrame(_tabItem.Open);
    }
    /// <summary>
    /// Same single-selection rule, storing the card-level display flag through
    /// setUsingShowBattleCardLevel.
    /// </summary>
    void _onClickShowBattleCardLevel(WCGGGUIWndCommonShowBattleCardLevelTabItem _tabItem) {
        if (_tabItem == null || _m_wCurrentShowBattleCardLevelTab == _tabItem) {
            return;
        }
        if (_m_wCurrentShowBattleCardLevelTab != null) {
            _m_wCurrentShowBattleCardLevelTab.setSelected(false);
        }
        _m_wCurrentShowBattleCardLevelTab = _tabItem;
        _m_wCurrentShowBattleCardLevelTab.setSelected(true);
        WCGGameSetting.instance.setUsingShowBattleCardLevel(_tabItem.Open);
    }


    #endregion


}
