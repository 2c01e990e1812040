/*
 * Pages the guild manager's recommended guild list into the guild grid. Showing goes back to the
 * first page, draws the cached list, and then requests a new list and the player's pending join
 * requests. The list reply goes back to the first page and redraws. Page size and page count are
 * worked out from config and the list length on every use, and _refreshPage pulls the current page
 * into range before it takes a slice.
 */
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;

/// <summary>
/// Join tab of the guild join screen: the recommended guilds a page at a time (the page size is
/// configured), with the page number and buttons to the previous and next page. Each showing asks
/// the server for a fresh list and for the player's pending join requests.
/// </summary>
public class WCGGGUIWndGuildJoin : _AWCGGGUIBasicWnd<WCGGGUIMonoGuildJoin>
{
    /// <summary>
    /// Created eagerly; the getter below builds a new instance only if this field has been set to
    /// null.
    /// </summary>
    private static WCGGGUIWndGuildJoin _g_instance = new WCGGGUIWndGuildJoin();

    private WCGGGUIWndGuildGrid _m_wGuildGrid;
    /// <summary>
    /// Zero-based index of the shown page; _refreshPage keeps it between 0 and the page count minus
    /// 1.
    /// </summary>
    private int _m_iCurPage;

    protected WCGGGUIWndGuildJoin() : base(EALUIWndLayer.NORMAL)
    {
    }

    public static WCGGGUIWndGuildJoin instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIWndGuildJoin();
            }
            return _g_instance;
        }
    }

    protected override string _monoAssetPath
    {
        get { return WCGGGUIMonoGuildJoin.assetPath; }
    }

    protected override string _monoObjName
    {
        get { return WCGGGUIMonoGuildJoin.objName; }
    }

    protected override ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
    }

    protected override void _onShowWnd()
    {
        WinMsg.RegisterMsg(WinMsgType.ON_RET_QUERY_GUILD_LIST, _onRetQueryGuildList);

        if (_m_wGuildGrid != null)
        {
            _m_wGuildGrid.showWnd();
        }

        _m_iCurPage = 0;
        _refreshPage();

        WCGSingleton<WCGGuildMgr>.instance.reqQueryGuildList();
        WCGSingleton<WCGGuildMgr>.instance.reqRequestJoinGuildList();
    }

    protected override void _onHideWnd()
    {
        WinMsg.UnregisterMsg(WinMsgType.ON_RET_QUERY_GUILD_LIST, _onRetQueryGuildList);
    }

    protected override void _onReset()
    {
        if (_m_wGuildGrid != null)
        {
            _m_wGuildGrid.resetWnd();
        }
        _m_iCurPage = 0;
    }

    protected override void _onDiscard()
    {
        if (_m_wGuildGrid != null)
        {
            _m_wGuildGrid.discard();
        }
        _m_wGuildGrid = null;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        if (wnd.monoGuildGrid != null)
        {
            _m_wGuildGrid = new WCGGGUIWndGuildGrid(wnd.monoGuildGrid);
        }

        ALUGUICommon.combineBtnClick(wnd.btnLeft, _onClickLeftButton);
        ALUGUICommon.combineBtnClick(wnd.btnRight, _onClickRightButton);
    }

    //------------------------------------------------------------------------------------------------------------------------
    private int _pageSize
    {
        get
        {
            // Example: a configured size of 10 is used as is. With 0 and 7 guilds the size becomes
            // 7, and with 0 and no guilds it becomes 1.
            int size = WCGSingleton<WCGRefCoreMgr>.instance.general.guild_recommend_count_per_page;
            // Without a configured page size the whole list is one page.
            return size > 0 ? size : System.Math.Max(1, WCGSingleton<WCGGuildMgr>.instance.recommendGuildList.Count);
        }
    }

    private int _pageCount
    {
        get
        {
            int count = WCGSingleton<WCGGuildMgr>.instance.recommendGuildList.Count;
            // Ceiling division with a floor of one page: 25 guilds at 10 per page give (25 + 9) /
            // 10 = 3 pages, and an empty list still gives 1.
            return System.Math.Max(1, (count + _pageSize - 1) / _pageSize);
        }
    }

    private void _refreshPage()
    {
        if (null == wnd)
        {
            return;
        }

        // The list can shrink between calls, so a page past the end is pulled back to the last
        // one; page index 2 with 2 pages becomes 1.
        if (_m_iCurPage >= _pageCount)
        {
            _m_iCurPage = _pageCount - 1;
        }
        if (_m_iCurPage < 0)
        {
            _m_iCurPage = 0;
        }

        // The slice starts at page index times size; page index 1 at size 10 starts at entry 10.
        List<WCGCommonGuildInfo> pageList = WCGSingleton<WCGGuildMgr>.instance.getRecommendList(_m_iCurPage * _pageSize, _pageSize);
        if (_m_wGuildGrid != null)
        {
            _m_wGuildGrid.setGuildList(pageList);
        }

        ALUGUICommon.setGameObjEnable(wnd.goNotRecommendGuildTip, WCGSingleton<WCGGuildMgr>.instance.recommendGuildList.Count == 0);
        // The label is one-based: index 0 of 3 pages reads 1/3.
        ALUGUICommon.setLabelTxt(wnd.txtPage, string.Format("{0}/{1}", _m_iCurPage + 1, _pageCount));
        // The arrows are disabled at either end, and the click handlers check the same bounds
        // again.
        ALUGUICommon.setButtonEnable(wnd.btnLeft, _m_iCurPage > 0);
        ALUGUICommon.setButtonEnable(wnd.btnRight, _m_iCurPage < _pageCount - 1);
    }

    private void _onClickLeftButton(GameObject _go)
    {
        if (_m_iCurPage <= 0)
        {
            return;
        }
        _m_iCurPage--;
        _refreshPage();
    }

    private void _onClickRightButton(GameObject _go)
    {
        if (_m_iCurPage >= _pageCount - 1)
        {
            return;
        }
        _m_iCurPage++;
        _refreshPage();
    }

    private void _onRetQueryGuildList(params object[] _objs)
    {
        // A new list always starts again at the first page.
        _m_iCurPage = 0;
        _refreshPage();
    }
}
