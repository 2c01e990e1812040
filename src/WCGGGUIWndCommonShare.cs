/*
 * Drives a share button inside a window. setShareMsg stores the title, content, URL, local image
 * path and result callback, and both it and the click handler change the share type when that
 * type's data is missing. On click the type goes to the share manager. For screen capture the
 * window first switches its capture objects, waits a frame, shares with the window's logo list and
 * then switches them back. A successful share runs tutorial effects read from the window's
 * serialized data, and each result reaches the stored callback.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class WCGGGUIWndCommonShare : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoCommonShare>
{
    /// <summary>
    /// Starts as text; _onWndInitDone overwrites it with the type set on the window, and
    /// setShareMsg and the click handler may change it later.
    /// </summary>
    private EWCGShareType m_eShareType = EWCGShareType.SHARE_TEXT;
    private string m_sShareTitle = null;
    private string m_sShareContent = null;
    private string m_sShareUrl = null;
    private string m_sShareLocalImagePath = null;
    private Action<bool> m_dShareDelegate = null;

    /// <summary>
    /// Round-robin cursor into wnd.shareContentList used when no content is given. It advances only
    /// when the picked entry is non-empty, so with 3 entries it picks 0, 1, 2, 0.
    /// </summary>
    private int _serializeContentId = 0;

    WCGAGUIWndAutoLoadTexture m_wScreenShotLogo = null;
    WCGGGUIWndPlayerIcon m_wPlayerIcon = null;


    private bool m_bIsInited = false;
    List<WCGTutorialEffectSerializeInfo> m_eEffects;
    /// <summary>
    /// Calls _init to read the list from the window while m_bIsInited is false; otherwise it
    /// returns the stored list.
    /// </summary>
    public List<WCGTutorialEffectSerializeInfo> effects
    {
        get
        {
            if (m_bIsInited)
            {
                return m_eEffects;
            }
            else
            {
                _init();
                return m_eEffects;
            }
        }
    }

    private void _init()
    {
        m_eEffects = WCGTutorialEffectSerializeInfo.readEffectList(wnd.firstShareTutorialEffect);
    }

    public WCGGGUIWndCommonShare(WCGGGUIMonoCommonShare _wnd) : base(_wnd)
    {
        _serializeContentId = 0;
    }

    protected override void _onDiscard()
    {
        if(m_wScreenShotLogo != null)
        {
            m_wScreenShotLogo.discard();
            m_wScreenShotLogo = null;
        }
        if(m_wPlayerIcon != null)
        {
            m_wPlayerIcon.discard();
            m_wPlayerIcon = null;
        }
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
        if(m_wScreenShotLogo != null)
        {
            m_wScreenShotLogo.resetWnd();
        }
        if(m_wPlayerIcon != null)
        {
            m_wPlayerIcon.resetWnd();
        }
    }

    /// <summary>
    /// Refreshes the player icon with the player's own info and hides the capture-only objects, so
    /// they appear only during a screenshot share.
    /// </summary>
    protected override void _onShowWnd()
    {
        if(m_wPlayerIcon != null)
        {
            m_wPlayerIcon.setSelfInfo();
        }
        GarvaFen.ALUGUICommon.setGameObjEnable(wnd.showGOWhenScreenShot, false);
    }

    /// <summary>
    /// The logo and player icon sub-windows are built only when the window provides them. The share
    /// container shows only while the share manager reports sharing as enabled.
    /// </summary>
    protected override void _onWndInitDone()
    {
        if(null == wnd)
        {
            return;
        }
        if (wnd.screenShotLogo != null)
            m_wScreenShotLogo = new WCGAGUIWndAutoLoadTexture(wnd.screenShotLogo);
        if (wnd.playerIcon != null)
            m_wPlayerIcon = new WCGGGUIWndPlayerIcon(wnd.playerIcon);
        GarvaFen.ALUGUICommon.setGameObjEnable(wnd.GoEnableShare, WCGSingleton<WCGSDKAPIShareMgr>.instance.isEnable() ? true : false);
        GarvaFen.ALUGUICommon.combineBtnClick(wnd.btnShare, _onClickShareBtn);
        m_eShareType = wnd.eShareType;
    }
    /// <summary>
    /// Even when asked to enable, the share container stays hidden unless the share manager is
    /// enabled.
    /// </summary>
    public void setEnableShare(bool _isEnable)
    {
        if (_isEnable)
        {
            if (WCGSingleton<WCGSDKAPIShareMgr>.instance.isEnable())
            {
                GarvaFen.ALUGUICommon.setGameObjEnable(wnd.GoEnableShare, true);
            }
            else
            {
                GarvaFen.ALUGUICommon.setGameObjEnable(wnd.GoEnableShare, false);
            }
        }
        else
        {
            GarvaFen.ALUGUICommon.setGameObjEnable(wnd.GoEnableShare, false);
        }
    }
    
    public void setShareMsg(string _title, string _content, string _shareUrl, string _localImagePath, Action<bool> _callback)
    {
        m_sShareTitle = _title;
        m_sShareContent = _content;
        m_sShareUrl = _shareUrl;
        m_sShareLocalImagePath = _localImagePath;
        m_dShareDelegate = _callback;
        // Falls back when the preset type lacks its data. A URL type with no URL becomes a local
        // image share if a path was given, else a screen capture; a local image type with no path
        // becomes a screen capture.
        if (m_eShareType == EWCGShareType.SHARE_URL && string.IsNullOrEmpty(m_sShareUrl))
        {
            if (!string.IsNullOrEmpty(_localImagePath)) //默认选择第二种参数值为非空的选项
            {
                m_eShareType = EWCGShareType.SHARE_IMAGE_LOCAL;
            }
            else
            {
                m_eShareType = EWCGShareType.SHARE_IMAGE_CAPTURE;
            }
        }
        else if (m_eShareType == EWCGShareType.SHARE_IMAGE_LOCAL && string.IsNullOrEmpty(m_sShareLocalImagePath))
        {
            m_eShareType = EWCGShareType.SHARE_IMAGE_CAPTURE;
        }
        // With no content given, picks a translated text from the window's list at
        // _serializeContentId modulo its count; with count 3 and id 4, index 1 is used. The stored
        // content then stays set for later clicks.
        if (string.IsNullOrEmpty(m_sShareContent) && null != wnd && wnd.shareContentList != null && wnd.shareContentList.Count > 0)
        {
            int index = _serializeContentId % wnd.shareContentList.Count;
            string lang = wnd.shareContentList[index];
            if (!String.IsNullOrEmpty(lang))
            {
                m_sShareContent = WCGSingleton<WCGTextTranslate>.instance.getLanguage(lang);
                _serializeContentId++;
            }
        }
    }
    private void _onClickShareBtn(GameObject _go)
    {
        // A text type is upgraded by checking the stored data in order: a URL, then a local image
        // path, then screen capture.
        if (m_eShareType == EWCGShareType.SHARE_TEXT)
        {
            if (!string.IsNullOrEmpty(m_sShareUrl))
            {
                m_eShareType = EWCGShareType.SHARE_URL;
            }
            else if(!string.IsNullOrEmpty(m_sShareLocalImagePath))
            {
                m_eShareType = EWCGShareType.SHARE_IMAGE_LOCAL;
            }
            else
            {
                m_eShareType = EWCGShareType.SHARE_IMAGE_CAPTURE;
            }
        }
        // An empty URL is replaced by the update URL from the login config and kept for later
        // shares.
        if (string.IsNullOrEmpty(m_sShareUrl))
        {
            m_sShareUrl = WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.newClientUpdateUrl;
        }
        // Holds content for this click only, so with no stored content each click takes the next
        // list entry.
        string content = m_sShareContent;
        if (string.IsNullOrEmpty(m_sShareContent) && null != wnd && wnd.shareContentList != null && wnd.shareContentList.Count > 0)
        {
            int index = _serializeContentId % wnd.shareContentList.Count;
            string lang = wnd.shareContentList[index];
            if (!String.IsNullOrEmpty(lang))
            {
                content = WCGSingleton<WCGTextTranslate>.instance.getLanguage(lang);
                _serializeContentId++;
            }
        }
        // Every type except screen capture goes straight to the share manager with the stored data
        // and no logo list.
        switch (m_eShareType)
        {
            case EWCGShareType.SHARE_TEXT: //分享纯文本(share text)  
                WCGSingleton<WCGSDKAPIShareMgr>.instance.share(m_eShareType, m_sShareTitle, content, m_sShareUrl, m_sShareLocalImagePath, null, _shareCallback);
                break;
            case EWCGShareType.SHARE_URL: //分享多媒体链接(share html url)
                WCGSingleton<WCGSDKAPIShareMgr>.instance.share(m_eShareType, m_sShareTitle, content, m_sShareUrl, m_sShareLocalImagePath, null, _shareCallback);
                break;
            case EWCGShareType.SHARE_IMAGE_CAPTURE: //截屏并分享图片(take a capture and then share the captured image)
                _shareScreenShot();
                break;
            case EWCGShareType.SHARE_IMAGE_LOCAL: //分享本地图片(share a local image)
            default:
                WCGSingleton<WCGSDKAPIShareMgr>.instance.share(m_eShareType, m_sShareTitle, content, m_sShareUrl, m_sShareLocalImagePath, null, _shareCallback);
                break;
        }
    }
    /// <summary>
    /// Shows the capture objects and hides the pre-capture ones, then queues the share as a
    /// next-frame task. The capture share sends empty texts along with the window's logo list.
    /// </summary>
    private void _shareScreenShot()
    {
        GarvaFen.ALUGUICommon.setGameObjEnable(wnd.showGOWhenScreenShot, true);
        GarvaFen.ALUGUICommon.setGameObjEnable(wnd.showGOBeforeScreenShot, false);

        GarvaFen.ALMonoTaskMgr.instance.addNextFrameTask(new ShareScreenShotMonoTask(delegate ()
        {
            WCGSingleton<WCGSDKAPIShareMgr>.instance.share(EWCGShareType.SHARE_IMAGE_CAPTURE, string.Empty, string.Empty, string.Empty, string.Empty, wnd.logoList, _shareScreenShotDone);
        }));
    }
    /// <summary>
    /// Restores both object groups before reporting the result.
    /// </summary>
    void _shareScreenShotDone(bool _isSuc)
    {
        GarvaFen.ALUGUICommon.setGameObjEnable(wnd.showGOWhenScreenShot, false);
        GarvaFen.ALUGUICommon.setGameObjEnable(wnd.showGOBeforeScreenShot, true);
        _shareCallback(_isSuc);
    }

    /// <summary>
    /// Success triggers the tutorial effects with null and 0L as the extra arguments; the caller's
    /// callback gets the result either way.
    /// </summary>
    private void _shareCallback(bool _isSuc)
    {
        if(_isSuc)
        {
            WCGTutorialEffectDealMgr.instance.dealTutorialEffect(effects, null, 0L);
        }
        if (m_dShareDelegate != null)
            m_dShareDelegate(_isSuc);
    }
}
