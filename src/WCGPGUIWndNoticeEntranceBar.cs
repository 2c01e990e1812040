using GarvaFen;
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// 公告入口
/// </summary>
public class WCGPGUIWndNoticeEntranceBar : _AWCGPGUIBasicWnd<WCGPGUIMonoNoticeEntranceBar>
{
    /// <summary>
    /// 上一个停靠的公告信息
    /// </summary>
    private NoticeInfo _m_niBeforeNotice;

    /// <summary>
    /// Passes NORMAL as the UI layer; the base class decides placement from it. Starts with no
    /// docked notice; each show docks NoticeMgr's before-notice.
    /// </summary>
    protected WCGPGUIWndNoticeEntranceBar() : base(EALUIWndLayer.NORMAL)
    {
        _m_niBeforeNotice = null;
    }
    #region 单例相关
    private static WCGPGUIWndNoticeEntranceBar _g_instance = new WCGPGUIWndNoticeEntranceBar();
    public static WCGPGUIWndNoticeEntranceBar instance
    {
        get
        {
            // Only reached if something clears the static field; the initializer already builds
            // the instance on type load.
            if (_g_instance == null)
            {
                _g_instance = new WCGPGUIWndNoticeEntranceBar();
            }
            return _g_instance;
        }
    }
    //外部引用
    public NoticeInfo beforeNotice { get { return _m_niBeforeNotice; } }
    #endregion


    protected override string _monoAssetPath
    {
        get { return WCGPGUIMonoNoticeEntranceBar.assetPath; }
    }

    protected override string _monoObjName
    {
        get { return WCGPGUIMonoNoticeEntranceBar.objName; }
    }

    protected override ALResourceCore _resourceCore
    {
        get { return WCGPlatResCore.instance; }
    }

    protected override void _onShowWnd()
    {
        // The button is enabled only while NoticeMgr reports a before-notice exists, and this is
        // re-checked on every show, which also docks that notice for the click.
        _m_niBeforeNotice = WCGSingleton<NoticeMgr>.instance.beforeNotice;
        ALUGUICommon.setButtonEnable(wnd.btnNotice,WCGSingleton<NoticeMgr>.instance.hasBeforeNotice);
         
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
        
    }

    protected override void _onDiscard()
    {
        
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        
        // Binds only after the mono has loaded; if wnd is null the button stays without a click
        // handler.
        ALUGUICommon.combineBtnClick(wnd.btnNotice, _onClickNoticeBtn);

        
    }



    #region 相关逻辑
    /// <summary>
    /// 点击公告
    /// </summary>
    /// <param name="_go"></param>
    protected void _onClickNoticeBtn(GameObject _go)
    {
        // The window stays open across time, so the notice is checked again on click. Its window
        // is half-open: beginTime is inclusive and endTime is exclusive.
        if (_m_niBeforeNotice != null && DateTime.Now >= _m_niBeforeNotice.beginTime && DateTime.Now < _m_niBeforeNotice.endTime)
        {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneBefroeNotice>.instance.EnterScene(_m_niBeforeNotice);
        }
        else
        {
            Debug.LogError("当前没有公告或者公告已经失效");
        }
    }



    #endregion

}
