/*
 * Singleton notice window on the addition layer. OpenNotice stores the caller's notice list and
 * shows the window. Showing registers the select-notice message handler, shows the tab grid with
 * that list and shows the info sub-window; hiding unregisters the handler. Closing goes through
 * the notice addition scene's quitScene rather than hiding the window directly.
 */
using GarvaFen;
using System.Collections.Generic;

/// <summary>
/// 公告Gui Wnd
/// </summary>
public class WCGGGUIWndNotice : _AWCGGGUIBasicWnd<WCGGGUIMonoNotice>
{
    private static WCGGGUIWndNotice _g_instance = new WCGGGUIWndNotice();
    public static WCGGGUIWndNotice instance
    {
        get
        {
            if (null == _g_instance)
                _g_instance = new WCGGGUIWndNotice();
            return _g_instance;
        }
    }

    protected WCGGGUIWndNotice() : base(GarvaFen.EALUIWndLayer.ADDITION) { }

    WCGGGUIWndNoticeTabGrid _m_wNoticeTabGrid;
    WCGGGUIWndNoticeInfo _m_wNoticeInfoWnd;
    /// <summary>
    /// Holds the list object passed to OpenNotice, not a copy, so the Clear calls in reset and
    /// discard also empty the caller's list.
    /// </summary>
    List<NoticeInfo> _m_lNoticeList;

    protected override string _monoAssetPath
    {
        get { return WCGGGUIMonoNotice.assetPath; }
    }

    protected override string _monoObjName
    {
        get { return WCGGGUIMonoNotice.objName; }
    }

    protected override ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
    }

    protected override void _onShowWnd()
    {
        // Registered on every show and removed again on hide.
        WinMsg.RegisterMsg(WinMsgType.ON_SELECT_NOTICE, _onSelectNotice);

        if(null != _m_wNoticeTabGrid)
        {
            _m_wNoticeTabGrid.showWnd();
            // The tab grid is refreshed with whatever list OpenNotice last stored, on every show;
            // a null list is passed through as is.
            _m_wNoticeTabGrid.refreshWindow(_m_lNoticeList);
        }

        if(null != _m_wNoticeInfoWnd)
        {
            _m_wNoticeInfoWnd.showWnd();
        }
    }

    protected override void _onHideWnd()
    {
        WinMsg.UnregisterMsg(WinMsgType.ON_SELECT_NOTICE, _onSelectNotice);
    }

    protected override void _onReset()
    {
        if (null != _m_wNoticeTabGrid)
            _m_wNoticeTabGrid.resetWnd();
        if (null != _m_wNoticeInfoWnd)
            _m_wNoticeInfoWnd.resetWnd();

        if (null != _m_lNoticeList)
            _m_lNoticeList.Clear();
    }

    protected override void _onDiscard()
    {
        if (null != _m_wNoticeTabGrid)
            _m_wNoticeTabGrid.discard();
        _m_wNoticeTabGrid = null;

        if (null != _m_wNoticeInfoWnd)
            _m_wNoticeInfoWnd.discard();
        _m_wNoticeInfoWnd = null;

        if (null != _m_lNoticeList)
            _m_lNoticeList.Clear();
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
            return;

        ALUGUICommon.combineBtnClick(wnd.btnClose, _onClickCloseBtn);

        // Each sub-window is built only if its mono exists; show, reset and discard check for null
        // before using them.
        if (null != wnd.monoTabGrid)
            _m_wNoticeTabGrid = new WCGGGUIWndNoticeTabGrid(wnd.monoTabGrid);
        if (null != wnd.monoNoticeInfo)
            _m_wNoticeInfoWnd = new WCGGGUIWndNoticeInfo(wnd.monoNoticeInfo);
    }

    public void OpenNotice(List<NoticeInfo> _list)
    {
        _m_lNoticeList = _list;

        showWnd();
    }

    void _onClickCloseBtn(UnityEngine.GameObject _go)
    {
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneNotice>.instance.quitScene();
    }
    void _onSelectNotice(params object[] _objs)
    {

    }
}
