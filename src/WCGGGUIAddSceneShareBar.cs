/*
 * Shows the common share bar window as an additional UI scene and gives it a share message.
 * EnterScene stores the share type, texts, URLs, logo list and result callback. It does so only
 * when the share SDK manager is enabled and lists at least one platform; otherwise the call does
 * nothing. An entered scene passes the message to the window at once; otherwise the scene is
 * entered and the stored message is passed from the enter delegate.
 */
using System;
using System.Collections.Generic;
using GarvaFen;

public class WCGGGUIAddSceneShareBar : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneShareBar> {
    private EWCGShareType _m_eShareType;
    private string _m_sTitle;
    private string _m_sContent;
    private string _m_sShareUrl;
    private string _m_sLocalImageUrl;
    private List<WCGScreenShotLogo> _m_lLogoList;
    private Action<bool> _m_dShareCallback;

    protected override void _onEnterScene() {
        WCGGGUIWndCommonShareBar.instance.load(
            () => {
                setSceneInited();
            }
        );
    }

    protected override void _onQuitScene() {
        WCGGGUIWndCommonShareBar.instance.discard();
    }

    protected override void _onSceneInited() {
        WCGGGUIWndCommonShareBar.instance.showWnd();
    }

    public void EnterScene(EWCGShareType _shareType, string _title, string _content, string _shareUrl, string _localImageUrl, List<WCGScreenShotLogo> _logoList, Action<bool> _callback) {
        // A null or empty platform list counts as not available, so the bar is not opened with
        // nothing to share.
        if (WCGSingleton<WCGSDKAPIShareMgr>.instance.isEnable() && null != WCGSingleton<WCGSDKAPIShareMgr>.instance.sharePlatformTypeList && 0 < WCGSingleton<WCGSDKAPIShareMgr>.instance.sharePlatformTypeList.Count) {
            _m_eShareType = _shareType;
            _m_sTitle = _title;
            _m_sContent = _content;
            _m_sShareUrl = _shareUrl;
            _m_sLocalImageUrl = _localImageUrl;
            _m_lLogoList = _logoList;
            _m_dShareCallback = _callback;
            if(isEntered) {
                WCGGGUIWndCommonShareBar.instance.setShareMsg(_m_eShareType, _m_sTitle, _m_sContent, _m_sShareUrl, _m_sLocalImageUrl, _m_lLogoList, _m_dShareCallback);
            }
            else{
                enterScene();
                regEnterDelegate(() =>
                {
                    // The lambda reads the fields when it runs, so a second EnterScene before
                    // entry finishes sends the newest message.
                    WCGGGUIWndCommonShareBar.instance.setShareMsg(_m_eShareType, _m_sTitle, _m_sContent, _m_sShareUrl, _m_sLocalImageUrl, _m_lLogoList, _m_dShareCallback);
                });
            }
        }
    }
}
