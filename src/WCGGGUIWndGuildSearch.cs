/*
 * Keeps one shared instance whose search button trims the typed text and, if anything is left,
 * asks the guild manager to search. While shown it listens for the search-result message and then
 * redraws the grid from the manager's searchGuildList; showing the tab also redraws from that list
 * straight away. The no-result mark needs both a finished search (hasSearchResult) and an empty
 * list, so before any search the tab shows neither rows nor the mark.
 */
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;

/// <summary>
/// Search tab of the guild join screen: the typed text is sent as a search, and the guilds found
/// are listed; a search that found nothing shows its mark.
/// </summary>
public class WCGGGUIWndGuildSearch : _AWCGGGUIBasicWnd<WCGGGUIMonoGuildSearch>
{
    private static WCGGGUIWndGuildSearch _g_instance = new WCGGGUIWndGuildSearch();

    private WCGGGUIWndGuildGrid _m_wGuildGrid;

    protected WCGGGUIWndGuildSearch() : base(EALUIWndLayer.NORMAL)
    {
    }

    public static WCGGGUIWndGuildSearch instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIWndGuildSearch();
            }
            return _g_instance;
        }
    }

    protected override string _monoAssetPath
    {
        get { return WCGGGUIMonoGuildSearch.assetPath; }
    }

    protected override string _monoObjName
    {
        get { return WCGGGUIMonoGuildSearch.objName; }
    }

    protected override ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
    }

    protected override void _onShowWnd()
    {
        WinMsg.RegisterMsg(WinMsgType.ON_RET_SEARCH_GUILD_LIST, _onRetSearchGuildList);

        if (_m_wGuildGrid != null)
        {
            _m_wGuildGrid.showWnd();
        }

        // The last search's result is kept by the guild manager and shown again.
        _refreshSearchResult();
    }

    protected override void _onHideWnd()
    {
        WinMsg.UnregisterMsg(WinMsgType.ON_RET_SEARCH_GUILD_LIST, _onRetSearchGuildList);
    }

    protected override void _onReset()
    {
        if (_m_wGuildGrid != null)
        {
            _m_wGuildGrid.resetWnd();
        }
        if (wnd != null && wnd.inputText != null)
        {
            // Reset clears the typed text but not the manager's kept result, so the old list comes
            // back on the next show.
            wnd.inputText.text = string.Empty;
        }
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

        ALUGUICommon.combineBtnClick(wnd.btnSearch, _onClickSearchButton);
    }

    //------------------------------------------------------------------------------------------------------------------------
    private void _refreshSearchResult()
    {
        if (null == wnd)
        {
            return;
        }

        List<WCGCommonGuildInfo> resultList = WCGSingleton<WCGGuildMgr>.instance.searchGuildList;
        if (_m_wGuildGrid != null)
        {
            _m_wGuildGrid.setGuildList(resultList);
        }
        // Before any search hasSearchResult is false, so an empty list hides the mark; after a
        // search that found zero guilds both conditions hold and the mark shows.
        ALUGUICommon.setGameObjEnable(wnd.goNoGuildSearchResult, WCGSingleton<WCGGuildMgr>.instance.hasSearchResult && resultList.Count == 0);
    }

    private void _onClickSearchButton(GameObject _go)
    {
        if (null == wnd || null == wnd.inputText)
        {
            return;
        }

        // Trimming means input of only spaces counts as empty and sends no request.
        string searchTxt = wnd.inputText.text.Trim();
        if (string.IsNullOrEmpty(searchTxt))
        {
            return;
        }

        WCGSingleton<WCGGuildMgr>.instance.reqSearchGuild(searchTxt);
    }

    /// <summary>
    /// The arguments are ignored, and the result is read back from the guild manager.
    /// </summary>
    private void _onRetSearchGuildList(params object[] _objs)
    {
        _refreshSearchResult();
    }
}
