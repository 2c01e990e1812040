/*
 * Drives the basic settings window, a lazily created singleton on the normal layer loaded from the
 * `WCGGGUIMonoSettingsBasic` asset. On init, it wraps each optional double-switch view and wires
 * its click, and for the two audio switches its drag, to handlers. Each handler writes the change
 * into `WCGGameSetting` and shows a translated tip. It also hooks the language, sign-out and
 * bind-account buttons. It shows or hides the customer-service email and button based on the login
 * config from `WCGPHPConfigMgr`. Every time the window is shown, `_refreshWnd` reloads all switch
 * states, the current language name and the guest-only bind button from current settings. Discard
 * tears down whichever switches were created.
 */
using GarvaFen;
using UnityEngine;

public class WCGGGUIWndSettingsBasic : _AWCGGGUIBasicWnd<WCGGGUIMonoSettingsBasic>
{
    /// <summary>
    /// Backing field for the lazy singleton. It is created on first access to `instance` and kept
    /// afterwards.
    /// </summary>
    private static WCGGGUIWndSettingsBasic _m_gInstance = null;
    /// <summary>
    /// Switch wrappers stay null when their view field is missing, so every use below checks for
    /// null first.
    /// </summary>
    private WCGGGUIWndCommonDoubleSwitch _m_wAudioSwitching = null;
    private WCGGGUIWndCommonDoubleSwitch _m_wFrameSwitching = null;
    private WCGGGUIWndCommonDoubleSwitch _lowClaritySwitching = null;
    private WCGGGUIWndCommonDoubleSwitch _m_wBgAudioSwitching = null;
    private WCGGGUIWndCommonDoubleSwitch _m_wShowBattlCardLevelSwitching = null;
    //----------------------------------------------------------
    public WCGGGUIWndSettingsBasic(EALUIWndLayer _layer)
        : base(_layer)
    {

    }
    //----------------------------------------------------------
    public static WCGGGUIWndSettingsBasic instance
    {
        get
        {
            if (null == _m_gInstance)
            {
                // The first caller creates the window on `EALUIWndLayer.NORMAL`, and later callers
                // get that same object.
                _m_gInstance = new WCGGGUIWndSettingsBasic(EALUIWndLayer.NORMAL);
            }

            return _m_gInstance;
        }
    }
    //---------------------------------------------------------------
    protected override string _monoAssetPath
    {
        get
        {
            return WCGGGUIMonoSettingsBasic.assetPath;
        }
    }
    //---------------------------------------------------------------
    protected override string _monoObjName
    {
        get
        {
            return WCGGGUIMonoSettingsBasic.objName;
        }
    }
    //---------------------------------------------------------------
    protected override ALResourceCore _resourceCore
    {
        get
        {
            return WCGGameResCore.instance;
        }
    }
    //-------------------------------------------------------------
    protected override void _onDiscard()
    {
        // Only switches that were created during init are discarded, so a view lacking some
        // switches discards cleanly.
        if (null != _m_wAudioSwitching)
        {
            _m_wAudioSwitching.discard();
        }

        if (null != _m_wFrameSwitching)
        {
            _m_wFrameSwitching.discard();
        }
        if (null != _lowClaritySwitching)
        {
            _lowClaritySwitching.discard();
        }
        if (null != _m_wBgAudioSwitching)
        {
            _m_wBgAudioSwitching.discard();
        }
        if (null != _m_wShowBattlCardLevelSwitching )
        {
            _m_wShowBattlCardLevelSwitching.discard();
        }
    }
    //---------------------------------------------------------------
    protected override void _onHideWnd()
    {

    }
    //----------------------------------------------------------
    protected override void _onReset()
    {

    }
    //----------------------------------------------------------
    protected override void _onShowWnd()
    {
        // Reloads state on every show, so changes made elsewhere, such as a language change,
        // appear when the window reopens.
        _refreshWnd();
    }
    //----------------------------------------------------------
    protected override void _onWndInitDone()
    {
        // `wnd` is dereferenced without a null check, so this relies on the view existing when
        // init completes.
        if (null != wnd.audioSwitching)
        {
            _m_wAudioSwitching = new WCGGGUIWndCommonDoubleSwitch(wnd.audioSwitching);
            _m_wAudioSwitching.clickEvent = _onAudioSwitched;
            // The audio switch also reports slider drags, which set the volume separately from the
            // on/off click.
            _m_wAudioSwitching.dragEvent = _onAudioVolueSwitched;
        }

        if (null != wnd.frameSwitching)
        {
            _m_wFrameSwitching = new WCGGGUIWndCommonDoubleSwitch(wnd.frameSwitching);
            _m_wFrameSwitching.clickEvent = _onFrameSwitched;
        }
        if (null != wnd.actorClaritySwitching)
        {
            _lowClaritySwitching = new WCGGGUIWndCommonDoubleSwitch(wnd.actorClaritySwitching);
            _lowClaritySwitching.clickEvent = _onActorClaritySwitched;
        }
        if (null != wnd.bgAudioSwitching)
        {
            _m_wBgAudioSwitching = new WCGGGUIWndCommonDoubleSwitch(wnd.bgAudioSwitching);
            _m_wBgAudioSwitching.clickEvent = _onBgAudioSwitched;
            _m_wBgAudioSwitching.dragEvent = _onBgAudioVolueSwitched;
        }

        if (null != wnd.showBattleActorLevelSwitching )
        {
            _m_wShowBattlCardLevelSwitching = new WCGGGUIWndCommonDoubleSwitch(wnd.showBattleActorLevelSwitching );
            _m_wShowBattlCardLevelSwitching.clickEvent = _onShowBattleCardLevelSwitched;
        }
        // Language, sign-out and bind-account buttons are hooked unconditionally. The
        // customer-service button is hooked below only when a usable URL exists.
        ALUGUICommon.combineBtnClick(wnd.languageBtn, _onLanguageBtnClicked);
        ALUGUICommon.combineBtnClick(wnd.signOutbtn, _onSignOutBtnClicked);
        ALUGUICommon.combineBtnClick(wnd.bindAccountBtn, _onBindAccountBtnClicked);

        // Without a login config, both the email row and the customer-service button are hidden.
        if (WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig != null)
        {
            string serviceEmailStr = WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.customerServiceEmail;
            // A null or empty email hides the whole email row instead of showing a blank label.
            if (string.IsNullOrEmpty(serviceEmailStr))
            {
                ALUGUICommon.setGameObjDisable(wnd.serviceEmailRoot);
            }
            else
            {
                ALUGUICommon.setGameObjEnable(wnd.serviceEmailRoot);
                ALUGUICommon.setLabelTxt(wnd.serviceEmail, WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.customerServiceEmail);
            }
            // The URL must be non-null and longer than 5 characters. A 5-character or empty string
            // counts as absent and hides the button.
            if (WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.customerServiceURL != null && WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.customerServiceURL.Length > 5)
            {
                ALUGUICommon.setGameObjEnable(wnd.customerServiceBtn);
                ALUGUICommon.combineBtnClick(wnd.customerServiceBtn, _onCustomerServiceBtnClicked);
            }
            else
            {
                ALUGUICommon.setGameObjDisable(wnd.customerServiceBtn);
            }
        }
        else
        {
            ALUGUICommon.setGameObjDisable(wnd.customerServiceBtn);
            ALUGUICommon.setGameObjDisable(wnd.serviceEmailRoot);
        }
    }
    //----------------------------------------------------------
    private void _onBindAccountBtnClicked(GameObject _btn)
    {
        //回到上一个界面
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
        // The settings UI is rolled back first, and only then is the SDK bind scene entered, so
        // the bind flow starts from the previous screen.
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneSDK>.instance.EnterSceneForSDKBind();
    }
    //----------------------------------------------------------
    private void _refreshWnd()
    {
        // The label key uses the `"#*language_name_{0}"` pattern with the current language's name.
        // This differs from the `"#*{0}_name"` key used by the language buttons.
        string chosenLang = string.Format("#*language_name_{0}",WCGGameSetting.instance.getCurrentLanguage());
        ALUGUICommon.setLabelTxt(wnd.languageText, WCGSingleton<WCGTextTranslate>.instance.getLanguage(chosenLang));

        if( null != _m_wAudioSwitching )
        {
            // Audio switches take both the on/off flag and the stored volume, while the other
            // switches take only a flag.
            _m_wAudioSwitching.setState(WCGGameSetting.instance.usingAudio, WCGGameSetting.instance.audioValue);
        }
        if( null != _m_wBgAudioSwitching )
        {
            _m_wBgAudioSwitching.setState(WCGGameSetting.instance.usingBgAudio, WCGGameSetting.instance.bgAudioValue);
        }
        if (null != _m_wFrameSwitching )
        {
            _m_wFrameSwitching.setState(WCGGameSetting.instance.UsingHighFrame);
        }
        if (_lowClaritySwitching != null)
        {
            _lowClaritySwitching.setState(WCGGameSetting.instance.usingLowActorClarity);
        }

        if ( null != _m_wShowBattlCardLevelSwitching )
        {
            _m_wShowBattlCardLevelSwitching.setState(WCGGameSetting.instance.showCardLevel);
        }

        // Shows the bind-account button only while the account is a bound guest, as reported by
        // `WCGSDKBindMgr`.
        bool isActClientGuest =  WCGSingleton<WCGSDKBindMgr>.instance.isBindGuest();
        ALUGUICommon.setGameObjEnable(wnd.bindAccountBtn, isActClientGuest);

    }
    
    //--------------------------------------------------------------
    void _onBgAudioVolueSwitched(WCGGGUIWndCommonDoubleSwitch _switch, float _volue)
    {
        // Drag callback that forwards the slider value as the background volume. No tip is shown
        // for volume changes.
        WCGGameSetting.instance.setBgAudioValue(_volue);
    }
    //--------------------------------------------------------------
    void _onAudioVolueSwitched(WCGGGUIWndCommonDoubleSwitch _switch, float _volue)
    {
        WCGGameSetting.instance.setAudioValue(_volue);
    }
    //--------------------------------------------------------------
    void _onAudioSwitched(WCGGGUIWndCommonDoubleSwitch _switch, bool _isOpen)
    {
        // Stores the on/off state, then picks the matching open or close tip key to translate and
        // show.
        WCGGameSetting.instance.setUsingAudio(_isOpen);
        string tipKey = _isOpen ? "#*open_audio" : "#*close_audio";
        _showTips(tipKey);
    }
    //--------------------------------------------------------------
    void _onBgAudioSwitched(WCGGGUIWndCommonDoubleSwitch _switch, bool _isOpen)
    {
        WCGGameSetting.instance.setUsingBgAudio(_isOpen);
        string tipKey = _isOpen ? "#*open_bg_audio" : "#*close_bg_audio";
        _showTips(tipKey);
    }
    //--------------------------------------------------------------
    void _onShowBattleCardLevelSwitched(WCGGGUIWndCommonDoubleSwitch _switch, bool _isShow)
    {
        // Persists whether card levels appear in battle. The tip key follows the new value.
        WCGGameSetting.instance.setUsingShowBattleCardLevel(_isShow);
        string tipKey = _isShow ? "#*switch_show_card_level" : "#*switch_hide_card_level";
        _showTips(tipKey);
    }
    //---------------------------------------------------------------
    void _onFrameSwitched(WCGGGUIWndCommonDoubleSwitch _switch, bool _isHighFrame)
    {
        // A true value selects the high frame setting and shows the high-frame tip.
        WCGGameSetting.instance.setHighFrame(_isHighFrame);
        string tipKey = _isHighFrame ? "#*switch_high_frame" : "#*switch_low_frame";
        _showTips(tipKey);
    }
    //---------------------------------------------------------------
    void _onActorClaritySwitched(WCGGGUIWndCommonDoubleSwitch _switch, bool _isOpenLowClarity)
    {
        // A true value means low actor clarity is on, so the tip keys are reversed relative to the
        // parameter name: true shows the low-clarity tip.
        WCGGameSetting.instance.setActorClarity(_isOpenLowClarity);
        string tipKey = _isOpenLowClarity ? "#*switch_low_actor_clarity" : "#*switch_high_actor_clarity";
        _showTips(tipKey);
    }
    //---------------------------------------------------------------
    void _onLanguageBtnClicked(GameObject _btn)
    {
        // Language selection opens as a new node in the UI queue instead of being handled inside
        // this window.
        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIAddQueueLanguageSelectNode());
    }
    //---------------------------------------------------------------
    void _onCustomerServiceBtnClicked(GameObject _go)
    {
        // The AIHelp SDK takes priority when it is enabled. Otherwise the configured
        // customer-service URL is opened through the SDK protocol manager.
        if (WCGSingleton<WCGSDKAPIAIHelpMgr>.instance.IsEnable )
        {
            WCGSingleton<WCGSDKAPIAIHelpMgr>.instance.showElva(true);
        }
        else
        {
            // The config may have disappeared since init, so it is checked again before the URL is
            // read.
            if (WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig == null)
            {
                return;
            }
            if (WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.customerServiceURL != null &&
                WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.customerServiceURL.Length > 5)
            {
                WCGSingleton<WCGSDKMainId005ProtocolMgr>.instance.reqOpenURL(WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.customerServiceURL);
            }
        }
    }
    //---------------------------------------------------------------
    void _onSignOutBtnClicked(GameObject _btn)
    {
        // Shows a two-button confirmation. `logout` runs only from the confirm button's callback,
        // and the cancel button has no action.
        WCGPMesMgr.instance.showTwoBtnMes(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*logouttip"), 
            WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*oklogout"), () => 
            {
                WCGSingleton<WCGSDKDataMgr>.instance.logout();
            }, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*cancellogout"));
    }
    //-------------------------------------------------------------
    void _showTips(string _originTips)
    {
        // Takes an untranslated key, looks it up and shows the result as a centre tip.
        WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage(_originTips));
    }
}
