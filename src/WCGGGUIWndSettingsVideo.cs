/*
 * Runs the video settings window, a lazily created singleton with two optional switches, auto
 * record and ReplayKit. On init, each switch present in the view is wrapped and its click is
 * routed to a handler. The handler shows a translated tip and then saves the value into
 * `WCGGameSetting`. Each show reloads both switch states from those settings, and discard disposes
 * whichever switches exist.
 */
using GarvaFen;
using UnityEngine;

public class WCGGGUIWndSettingsVideo : _AWCGGGUIBasicWnd<WCGGGUIMonoSettingsVideo>
{
    private static WCGGGUIWndSettingsVideo _m_gInstance = null;
    /// <summary>
    /// Switch wrappers stay null when the view lacks the matching object, so refresh and discard
    /// check for null.
    /// </summary>
    private WCGGGUIWndCommonDoubleSwitch _m_wReplayKitSwitching = null;
    private WCGGGUIWndCommonDoubleSwitch _m_wAutoRecordSwitching = null;
    //----------------------------------------------------------
    public WCGGGUIWndSettingsVideo(EALUIWndLayer _layer)
        : base(_layer)
    {

    }
    //----------------------------------------------------------
    public static WCGGGUIWndSettingsVideo instance
    {
        get
        {
            if (null == _m_gInstance)
            {
                // The first access creates the window on the normal layer, and later accesses
                // reuse it.
                _m_gInstance = new WCGGGUIWndSettingsVideo(EALUIWndLayer.NORMAL);
            }

            return _m_gInstance;
        }
    }
    //---------------------------------------------------------------
    protected override string _monoAssetPath
    {
        get
        {
            return WCGGGUIMonoSettingsVideo.assetPath;
        }
    }
    //---------------------------------------------------------------
    protected override string _monoObjName
    {
        get
        {
            return WCGGGUIMonoSettingsVideo.objName;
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
        if ( null != _m_wReplayKitSwitching )
        {
            _m_wReplayKitSwitching.discard();
        }
        if( null != _m_wAutoRecordSwitching )
        {
            _m_wAutoRecordSwitching.discard();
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
        _refreshWnd();
    }
    //----------------------------------------------------------
    protected override void _onWndInitDone()
    {
        // `wnd` itself is not null-checked here, only its switch fields.
        if ( null != wnd.autoRecordSwitching  )
        {
            _m_wAutoRecordSwitching = new WCGGGUIWndCommonDoubleSwitch(wnd.autoRecordSwitching);
            // Handlers are added with `+=` onto a freshly created switch, so each wrapper carries
            // one subscription.
            _m_wAutoRecordSwitching.clickEvent += _onAutoRecordClicked;
        }

        if (null != wnd.replayKitSwitching)
        {
            _m_wReplayKitSwitching = new WCGGGUIWndCommonDoubleSwitch(wnd.replayKitSwitching);
            _m_wReplayKitSwitching.clickEvent += _onReplayKitClicked;
        }
    }
    //----------------------------------------------------------
    private void _refreshWnd()
    {
        if ( null != _m_wAutoRecordSwitching )
        {
            // Shows the stored settings each time the window opens, overriding any leftover switch
            // state.
            _m_wAutoRecordSwitching.setState(WCGGameSetting.instance.usingAutoRecord);
        }

        if (null != _m_wReplayKitSwitching)
        {
            _m_wReplayKitSwitching.setState(WCGGameSetting.instance.usingReplayKit);
        }
    }
    //------------------------------------------------------------
    void _onReplayKitClicked(WCGGGUIWndCommonDoubleSwitch _switch, bool _isOpen)
    {
        // The tip is shown before the setting is saved, the reverse of the order used in the basic
        // settings window.
        string tipKey = _isOpen ? "#*open_replaykit" : "#*close_replaykit";
        _showTips(tipKey);
        WCGGameSetting.instance.setReplayKit(_isOpen);
    }
    //------------------------------------------------------------
    void _onAutoRecordClicked(WCGGGUIWndCommonDoubleSwitch _switch, bool _isOpen)
    {
        string tipKey = _isOpen ? "#*open_auto_record" : "#*close_auto_record";
        _showTips(tipKey);
        WCGGameSetting.instance.setAutoRecord(_isOpen);
    }
    //---------------------------------------------------------------
    void _showTips(string _originTips)
    {
        // Translates the key and shows it through the shared centre-tips window.
        WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage(_originTips));
    }
}
