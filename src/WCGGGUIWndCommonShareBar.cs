/*
 * Singleton full window with one button per share platform. At init it keeps only the platform
 * items the share manager lists as available and disables the rest. Callers store the share data
 * with setShareMsg first. A platform click sends that data and the chosen platform to the share
 * manager, then quits the share-bar scene. Discard and reset are passed on to each kept item.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GarvaFen;

public class WCGGGUIWndCommonShareBar : _AWCGGGUIBasicWnd<WCGGGUIMonoCommonShareBar>
{
    private EWCGShareType m_eShareType = EWCGShareType.SHARE_TEXT;
    private string m_sTitle = null;
    private string m_sContent = null;
    private string m_sShareUrl = null;
    private string m_sLocalImageUrl = null;
    private List<WCGScreenShotLogo> m_lLogoList = null;
    private Action<bool> m_dShareCallback = null;
    /// <summary>
    /// Holds only the items whose platform passed the filter in _onWndInitDone; it is null before
    /// init and after discard.
    /// </summary>
    List<WCGGGUIWndCommonShareBarItem> m_lSharePlatformItemList = null;

    public WCGGGUIWndCommonShareBar() : base(GarvaFen.EALUIWndLayer.NORMAL)
    {
    }

    private static WCGGGUIWndCommonShareBar _g_instance = null;
    /// <summary>
    /// Created lazily on first access; the constructor places it on the normal window layer.
    /// </summary>
    public static WCGGGUIWndCommonShareBar instance
    {
        get
        {
            if(null == _g_instance)
            {
                _g_instance = new WCGGGUIWndCommonShareBar();
            }
            return _g_instance;
        }
    }

    protected override string _monoAssetPath
    {
        get
        {
            return WCGGGUIMonoCommonShareBar.assetPath;
        }
    }

    protected override string _monoObjName
    {
        get
        {
            return WCGGGUIMonoCommonShareBar.objName;
        }
    }

    protected override ALResourceCore _resourceCore
    {
        get
        {
            return WCGGameResCore.instance;
        }
    }

    /// <summary>
    /// Discards each item sub-window and drops the list, so a later init builds a fresh one.
    /// </summary>
    protected override void _onDiscard()
    {
        if(null != m_lSharePlatformItemList)
        {
            for (int idx = 0; idx < m_lSharePlatformItemList.Count; ++idx)
            {
                m_lSharePlatformItemList[idx].discard();
            }
            m_lSharePlatformItemList.Clear();
            m_lSharePlatformItemList = null;
        }
    }
    protected override void _onHideWnd()
    {
    }
    protected override void _onReset()
    {
        if (null != m_lSharePlatformItemList)
        {
            for (int idx = 0; idx < m_lSharePlatformItemList.Count; ++idx)
            {
                m_lSharePlatformItemList[idx].resetWnd();
            }
        }
    }
    protected override void _onShowWnd()
    {
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        m_lSharePlatformItemList = new List<WCGGGUIWndCommonShareBarItem>();
        if (null != wnd.sharePlatformList)
        {
            WCGGGUIMonoCommonShareBarItem monoItem = null;
            for (int idx = 0; idx < wnd.sharePlatformList.Count; ++idx)
            {
                monoItem = wnd.sharePlatformList[idx];
                // An item is skipped when it is null, its platform is NONE, the manager has no
                // platform list, or that list lacks its platform. Skipped items that exist are
                // disabled so no unusable button shows.
                if (null == monoItem || EWCGAppSharePlatformType.NONE == monoItem.sharePlatformType || null == WCGSingleton<WCGSDKAPIShareMgr>.instance.sharePlatformTypeList || false == WCGSingleton<WCGSDKAPIShareMgr>.instance.sharePlatformTypeList.Contains(monoItem.sharePlatformType))
                {
                    if (null != monoItem)
                    {
                        ALUGUICommon.setGameObjDisable(monoItem.gameObject);
                    }
                    continue;
                }
                else
                {
                    m_lSharePlatformItemList.Add(new WCGGGUIWndCommonShareBarItem(wnd.sharePlatformList[idx], _onClickShareBtn));
                }
            }
        }
    }
    /// <summary>
    /// Only stores values, and nothing is shared until a platform button is clicked, so call this
    /// before the bar is used.
    /// </summary>
    public void setShareMsg(EWCGShareType _shareType, string _title, string _content, string _shareUrl, string _localImageUrl, List<WCGScreenShotLogo> _logoList, Action<bool> _callback)
    {
        m_eShareType = _shareType;
        m_sTitle = _title;
        m_sContent = _content;
        m_sShareUrl = _shareUrl;
        m_sLocalImageUrl = _localImageUrl;
        m_lLogoList = _logoList;
        m_dShareCallback = _callback;
    }
    private void _onClickShareBtn(EWCGAppSharePlatformType _sharePlatformType)
    {
        // Uses the values from the last setShareMsg; before any call these are the field defaults,
        // a text type and null strings.
        WCGSingleton<WCGSDKAPIShareMgr>.instance.shareByPlatformType(_sharePlatformType, m_eShareType, m_sTitle, m_sContent, m_sShareUrl, m_sLocalImageUrl, m_lLogoList, m_dShareCallback);
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneShareBar>.instance.quitScene();
    }
}
