/*
 * Runs the live-match browsing window as a singleton. Competition-type tabs pick a category,
 * WCGLiveMgr supplies pages of WCGLiveInfo, and a WCGGGUIWndLiveList draws them. Init builds the
 * list and one tab wrapper per tab mono. Showing subscribes to three manager events, then either
 * selects the default tab or requests the remembered page again. Tab clicks and page buttons only
 * send requests to the manager. The page number, the maximum and the grid contents change only
 * when the manager raises ChgCompetitionTpye back into _chgPageShow. Hiding removes the same three
 * handlers, so events reach this window only while it is shown.
 */
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;
public class WCGGGUIWndLive : _AWCGGGUIBasicWnd<WCGGGUIMonoLive>
{
    /// <summary>
    /// Draws the grid items for the current type. It is null when the mono has no liveListMono, and
    /// every use checks for that.
    /// </summary>
    private WCGGGUIWndLiveList _m_wLivesList;

    /// <summary>
    /// The currently selected tab. It is reset to null at init so that _onShowWnd knows it must
    /// pick the default tab.
    /// </summary>
    private WCGGGUIWndCompetitionTypeTabItem _m_eCurLiveCompetitionTypeWnd;

    /// <summary>
    /// Created here at load; the instance getter builds a new one only if this field is null.
    /// </summary>
    private static WCGGGUIWndLive _g_instance = new WCGGGUIWndLive();
    private List<WCGGGUIWndCompetitionTypeTabItem> _m_lTechnologyTabList;

    /// <summary>
    /// _m_iMaxPage and _m_iCurPage are copied from each manager page reply in _chgPageShow and
    /// drive the paging buttons. Both stay 0 until the first reply arrives.
    /// </summary>
    private int _m_iMaxPage;
    private int _m_iCurPage;
    public WCGGGUIWndLive() : base(EALUIWndLayer.NORMAL)
    {
    }

    public static WCGGGUIWndLive instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIWndLive();
            }
            return _g_instance;
        }
    }

    /// <summary>
    /// Number of item slots the list holds for its current type, or 0 when there is no list.
    /// </summary>
    public int ShowCount
    {
        get { return _m_wLivesList == null ? 0 : _m_wLivesList.ShowCount;}
    }

    protected override string _monoAssetPath
    {
        get
        {
            return WCGGGUIMonoLive.assetPath;
        }
    }

    protected override string _monoObjName
    {
        get
        {
            return WCGGGUIMonoLive.objName;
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
    /// Discards the list and every non-null tab wrapper, then drops both references.
    /// </summary>
    protected override void _onDiscard()
    {
        if (_m_wLivesList != null)
        {
            _m_wLivesList.discard();
        }

        _m_wLivesList = null;
        if (_m_lTechnologyTabList != null)
        {
            WCGGGUIWndCompetitionTypeTabItem item = null;
            for (int i = 0; i < _m_lTechnologyTabList.Count; i++)
            {
                item = _m_lTechnologyTabList[i];
                if (item == null)
                {
                    continue;
                }
                item.discard();
            }
            _m_lTechnologyTabList.Clear();
        }
        _m_lTechnologyTabList = null;

    }

    protected override void _onHideWnd()
    {
        // Matches the three subscriptions in _onShowWnd. Without these, each show would add
        // another copy of each handler, and events would keep updating a hidden window.
        WCGLiveMgr.instance.ChgCompetitionTpye -= _chgPageShow;
        WCGLiveMgr.instance.Requseting -= _chgRequesting;
        WCGLiveMgr.instance.onLiveVotedNumChanged -= _onLiveVotedNumChanged;
    }

    protected override void _onReset()
    {
        if (_m_wLivesList != null)
        {
            _m_wLivesList.resetWnd();
        }

        if (_m_lTechnologyTabList != null)
        {
            WCGGGUIWndCompetitionTypeTabItem item = null;
            for (int i = 0; i < _m_lTechnologyTabList.Count; i++)
            {
                item = _m_lTechnologyTabList[i];
                if (item == null)
                {
                    continue;
                }
                item.resetWnd();
            }
        }
    }

    protected override void _onShowWnd()
    {
        WCGLiveMgr.instance.ChgCompetitionTpye += _chgPageShow;
        WCGLiveMgr.instance.Requseting += _chgRequesting;
        WCGLiveMgr.instance.onLiveVotedNumChanged += _onLiveVotedNumChanged;
        // A null selection means no tab has been chosen since init, so the default type is
        // selected, and selecting it asks the manager for that type. Otherwise the remembered type
        // and page are requested again so the data refreshes when the window reopens.
        if (_m_eCurLiveCompetitionTypeWnd == null)
        {
            _setTab(wnd.defaulShowType);
        }
        else
        {
            WCGLiveMgr.instance.chgCurPageLiveInfoWithType(_m_eCurLiveCompetitionTypeWnd.LiveCompetitionType, _m_iCurPage);
        }
    }

    protected override void _onWndInitDone()
    {
        ALUGUICommon.combineBtnClick(wnd.closeBtn, _onCloseBtnClick);
        ALUGUICommon.combineBtnClick(wnd.previousPageBtn, _onPreviousPageBtnClick);
        ALUGUICommon.combineBtnClick(wnd.nextPageBtn, _onNextPageBtnClick);

        if (wnd.liveListMono != null)
        {
            _m_wLivesList = new WCGGGUIWndLiveList(wnd.liveListMono);
        }
        if (_m_lTechnologyTabList == null)
        {
            _m_lTechnologyTabList = new List<WCGGGUIWndCompetitionTypeTabItem>();
        }
        //初始化技术类型的选卡
        if (wnd.CompetitionTypeTabList != null)
        {
            WCGGGUIMonoCompetitionTypeTabIetm mono = null;
            for (int i = 0; i < wnd.CompetitionTypeTabList.Count; i++)
            {
                mono = wnd.CompetitionTypeTabList[i];
                if (mono == null)
                {
                    continue;
                }
                WCGGGUIWndCompetitionTypeTabItem item = new WCGGGUIWndCompetitionTypeTabItem(mono);
                _m_lTechnologyTabList.Add(item);

                item.clickDelegate += _OnClickCompetitionTypeTabItem;
            }
            // Clearing the selection here makes the next _onShowWnd select wnd.defaulShowType.
            // preInit hides that type's items and records the scroll start position before any
            // data arrives.
            _m_eCurLiveCompetitionTypeWnd = null;
            if (_m_wLivesList != null)
            {
                _m_wLivesList.preInit(wnd.defaulShowType);
            }
          
        }
        
        // Starts with the request-in-progress objects hidden until the manager raises Requseting.
        _chgRequesting(false);
    }

    private void _onCloseBtnClick(GameObject _go)
    {
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
    }

    private void _onPreviousPageBtnClick(GameObject _go)
    {
        // Page 1 is the first page, so there is nothing earlier to request. The page value itself
        // changes only when the reply arrives.
        if (_m_eCurLiveCompetitionTypeWnd == null || _m_iCurPage == 1)
        {
            return;
        }

        WCGLiveMgr.instance.chgCurPageLiveInfoWithType(_m_eCurLiveCompetitionTypeWnd.LiveCompetitionType,
            _m_iCurPage - 1);
    }

    private void _onNextPageBtnClick(GameObject _go)
    {
        // This test means current page >= max page. With page 3 of 3, 3 > 2 shows the last-page
        // tip. Before any reply both values are 0, and 0 > -1 also shows the tip.
        if (_m_iCurPage > _m_iMaxPage - 1)
        {
            //提示已经是最后一页
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGTextTranslate.instance.getLanguage("#*is_last_page"));
            return;
        }
        if (_m_eCurLiveCompetitionTypeWnd == null)
        {
            return;
        }

        WCGLiveMgr.instance.chgCurPageLiveInfoWithType(_m_eCurLiveCompetitionTypeWnd.LiveCompetitionType, _m_iCurPage + 1);
    }

    /// <summary>
    /// Selects the tab whose type matches by passing it to the same handler a user click uses. Tabs
    /// without a mono are skipped. Each matching tab is passed in list order, so the last match
    /// ends up selected.
    /// </summary>
    private void _setTab(EWCGLiveCompetitionType _type)
    {
        if (_m_lTechnologyTabList == null)
        {
            return;
        }
        WCGGGUIWndCompetitionTypeTabItem item = null;
        for (int i = 0; i < _m_lTechnologyTabList.Count; i++)
        {
            item = _m_lTechnologyTabList[i];
            if (item == null || item.wnd == null)
            {
                continue;
            }
            if (item.LiveCompetitionType == _type)
            {
                 _OnClickCompetitionTypeTabItem(item);
            }
        }
    }
    /// <summary>
    /// Public, and also attached to each tab's clickDelegate. Clicking the tab that is already
    /// selected does nothing. Otherwise the old tab is deselected and the new one selected. The
    /// list then hides the old type's items, and the manager is told the new type; its page reply
    /// later fills the grid.
    /// </summary>
    public void _OnClickCompetitionTypeTabItem(WCGGGUIWndCompetitionTypeTabItem _tabItem)
    {
        //检查是不是重复点击
        if (_tabItem == null || _m_eCurLiveCompetitionTypeWnd == _tabItem)
        {
            return;
        }
        //检查是否有上一次的Tab
        if (_m_eCurLiveCompetitionTypeWnd != null)
        {
            //last Tab置为未选中状态
            _m_eCurLiveCompetitionTypeWnd.setSelected(false);
        }
        //更新Wnd
        _m_eCurLiveCompetitionTypeWnd = _tabItem;
        //current Tab置为选中状态
        _m_eCurLiveCompetitionTypeWnd.setSelected(true);
        //切换数据列表
        if (_m_wLivesList != null)
        {
            _m_wLivesList.chgVeiw(_tabItem.LiveCompetitionType);
        }
        WCGLiveMgr.instance.chgCompetitionType(_tabItem.LiveCompetitionType);
    }

    /// <summary>
    /// Handles the manager's page reply. It fills that type's items and shows haveDataShowList only
    /// for a non-empty page. It then stores the page numbers and writes them as current/max, so
    /// page 2 of 5 reads "2/5".
    /// </summary>
    private void _chgPageShow(int _curPage, int _maxPage, List<WCGLiveInfo> _liveInfoList, EWCGLiveCompetitionType _type)
    {
        if (_m_wLivesList != null)
        {
            _m_wLivesList.initGrid(_liveInfoList, _type);
        }

       ALUGUICommon.setGameObjEnable(wnd.haveDataShowList,_liveInfoList !=null && _liveInfoList.Count >0);

        _m_iCurPage = _curPage;
        _m_iMaxPage = _maxPage;
        ALUGUICommon.setLabelTxt(wnd.pageText, string.Format("{0}/{1}", _curPage, _maxPage));
        // When the reply's type differs from the selected tab, the selected type is requested
        // again so the grid ends up matching the tab.
        if (_m_eCurLiveCompetitionTypeWnd !=null && _m_eCurLiveCompetitionTypeWnd.LiveCompetitionType != _type)
        {
            WCGLiveMgr.instance.chgCompetitionType(_m_eCurLiveCompetitionTypeWnd.LiveCompetitionType);
        }
    }

    /// <summary>
    /// Shows or hides every object in showGoList according to the manager's Requseting flag. It
    /// does nothing before the mono exists.
    /// </summary>
    private void _chgRequesting(bool _show)
    {
        if (wnd ==null || wnd.showGoList == null)
        {
            return;
        }

        for (int i = 0; i < wnd.showGoList.Count; i++)
        {
            ALUGUICommon.setGameObjEnable(wnd.showGoList[i], _show);
        }
    }

    /// <summary>
    /// Forwards a vote-count change to the list, which updates only the shown item with that live
    /// ID. Null is filtered here because the list does not check for it.
    /// </summary>
    private void _onLiveVotedNumChanged(WCGLiveInfo _liveInfo)
    {
        if (_liveInfo == null)
        {
            return;
        }
        if (_m_wLivesList !=null)
        {
            _m_wLivesList.refreshVotedNum(_liveInfo);
        }
    }
}
