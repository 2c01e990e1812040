/*
 * Drives the opponent-battle settlement window as a singleton. Init wraps the self and enemy
 * player grids, the honor-detail popup, the result background and the share panel, binds the
 * buttons, and builds one tab wrapper per valid tab mono, each reporting clicks back through
 * clickSelectDelegate. Each show reads the battle result from BattleResultMgr, fills both grids
 * with the current tab type, shows the share panel and selects the ADD_FRIEND tab, which pushes
 * that type to both grids. Reset keeps the sub-wrappers; discard destroys them and the tab list,
 * which only a new init rebuilds.
 */
using System.Collections.Generic;
using UnityEngine;
#region Assets -- Custom lib functions.
using UnityEngine.UI;
using GarvaFen;
#endregion // Assets -- Custom lib functions.

public class WCGGGUIWndBattleSettlementOpponent : _AWCGGGUIBasicWnd<WCGGGUIMonoBattleSettlementOpponent>
{
    /// <summary>
    /// One interactive tab; it holds the interaction type it stands for and leaves its selected
    /// state to the owning window.
    /// </summary>
    public class WCGGGUIWndBattleSettlementTab : _ATWCGGGUIWndToggleItem<WCGGGUIMonoCommonToggle>
    {
        private EWCGBattleSettlementInteractive _m_eTabType;

        public System.Action< WCGGGUIWndBattleSettlementTab > clickSelectDelegate;

        public WCGGGUIWndBattleSettlementTab( WCGGGUIMonoCommonToggle _wnd, EWCGBattleSettlementInteractive _tabType) : base(_wnd)
        {
            _m_eTabType = _tabType;
        }

        public EWCGBattleSettlementInteractive tabType
        {
            get { return _m_eTabType;}
        }

        protected override void _onDiscard()
        {
            base._onDiscard();
            // Dropping the delegate releases the owner's handler along with the tab.
            clickSelectDelegate = null;
        }

        /// <summary>
        /// A click does not select the tab by itself; it reports the tab to the owner, which
        /// deselects the previous tab and selects this one.
        /// </summary>
        protected override void _onClickSelectButton(GameObject _go)
        {
            if (null != clickSelectDelegate)
            {
                clickSelectDelegate(this);
            }
        }
    }

    /// <summary>
    /// The static field at the end of the class already creates the instance when the type is first
    /// used; the getter creates one only if that field is null.
    /// </summary>
    public static WCGGGUIWndBattleSettlementOpponent instance{ get{
        if( _g_instance == null ) { _g_instance = new WCGGGUIWndBattleSettlementOpponent(); }
        return _g_instance; }}

	protected WCGGGUIWndBattleSettlementOpponent() : base(EALUIWndLayer.NORMAL){}

	#region  ---_ATWCGGUIBasicWnd<WCGGGUIMonoBattleSettlementOpponent>
	protected override string _monoAssetPath { get { return WCGGGUIMonoBattleSettlementOpponent.assetPath; } }
	protected override string _monoObjName { get { return WCGGGUIMonoBattleSettlementOpponent.objName; } }
	protected override GarvaFen.ALResourceCore _resourceCore { get { return WCGGameResCore.instance; } }
	protected override void _onShowWnd()
	{
        // _refreshWindow may hide the window when there is no result; the share and tab steps
        // below still run.
        _refreshWindow();
        if (_m_wShare != null)
        {
            _m_wShare.showWnd();
        }
        // If this tab is already selected, the selection returns early without a refresh, but
        // _refreshWindow has already passed the current tab type to both grids.
        _setSelectTab(EWCGBattleSettlementInteractive.ADD_FRIEND);
	}
	protected override void _onHideWnd()
	{
        
	}
	protected override void _onReset()
	{
        if (null != _m_wSelfCam) { _m_wSelfCam.resetWnd(); }
        if (null != _m_wEnemyCam) { _m_wEnemyCam.resetWnd(); }
        if (null != _m_wHonorDetailGrid) { _m_wHonorDetailGrid.resetWnd(); }
        if (null != _m_wResultBackGroundWnd) { _m_wResultBackGroundWnd.resetWnd(); }
        if (null != _m_wShare) { _m_wShare.resetWnd(); }
        // The tab wrappers are reset and kept, as they are built only at init, and none stays
        // selected: the next show selects ADD_FRIEND again.
        if (null != _m_lTabList)
        {
            WCGGGUIWndBattleSettlementTab item = null;
            for (int idx = 0; idx < _m_lTabList.Count; idx++)
            {
                item = _m_lTabList[idx];
                if (null == item) { continue; }
                item.resetWnd();
                item.setSelected(false);
            }
            _m_wSelectTabView = null;
        }
    }
	protected override void _onDiscard()
	{
        // Each sub-wrapper is destroyed and nulled; the window works again only after
        // _onWndInitDone rebuilds them.
        if (_m_wShare != null)
        {
            _m_wShare.discard();
        }
        _m_wShare = null;
        if (null != _m_wSelfCam) { _m_wSelfCam.discard(); }
        _m_wSelfCam = null;
        if (null != _m_wEnemyCam) { _m_wEnemyCam.discard(); }
        _m_wEnemyCam = null;
        if (null != _m_wHonorDetailGrid) { _m_wHonorDetailGrid.discard(); }
        _m_wHonorDetailGrid = null;
        if (null != _m_wResultBackGroundWnd) { _m_wResultBackGroundWnd.discard(); }
        _m_wResultBackGroundWnd = null;
        if (null != _m_lTabList)
        {
            WCGGGUIWndBattleSettlementTab item = null;
            for (int idx = 0; idx < _m_lTabList.Count; idx++)
            {
                item = _m_lTabList[idx];
                if (null == item) { continue; }
                item.discard();
            }
            // The list itself becomes null, so _setSelectTab has nothing to iterate until the next
            // init recreates it.
            _m_lTabList.Clear();
            _m_lTabList = null;
        }
    }

    private WCGGGUIWndBattleSettlementPlayerGrid _m_wSelfCam = null;
    private WCGGGUIWndBattleSettlementPlayerGrid _m_wEnemyCam = null;
    private WCGGGUIWndBattleSettlementHonorDetailGrid _m_wHonorDetailGrid = null;
    private WCGGGUIWndResultBackGround _m_wResultBackGroundWnd = null;
    private WCGGGUIWndCommonShare _m_wShare = null;
    private List<WCGGGUIWndBattleSettlementTab> _m_lTabList = null;
    /// <summary>
    /// Currently selected tab; it is null after reset, and refreshes then fall back to ADD_FRIEND.
    /// </summary>
    private WCGGGUIWndBattleSettlementTab _m_wSelectTabView = null;

	protected override void _onWndInitDone()
	{
		if (null==wnd) { return; }
        if (null != wnd.selfCamMono)
        {
            _m_wSelfCam = new WCGGGUIWndBattleSettlementPlayerGrid(wnd.selfCamMono);
        }
        if (null != wnd.enemyCamMono)
        {
            _m_wEnemyCam = new WCGGGUIWndBattleSettlementPlayerGrid(wnd.enemyCamMono);
        }
        if (null != wnd.honorDetailGrid)
        {
            _m_wHonorDetailGrid = new WCGGGUIWndBattleSettlementHonorDetailGrid(wnd.honorDetailGrid);
        }
        ALUGUICommon.combineBtnClick(wnd.btnViewData, this._onClickDateBtn);
        ALUGUICommon.combineBtnClick(wnd.btnComfirm, this._onClickConfirmBtn);
        ALUGUICommon.combineBtnClick(wnd.btnReplay, this._onClickReplayBtn);
        ALUGUICommon.combineBtnClick(wnd.btnViewALL, _onClickDataAll);
        // The view-all button starts hidden; the view-data button reveals it, and each of the two
        // hides itself and shows the other.
        ALUGUICommon.setGameObjDisable(wnd.btnViewALL);

        if (null != wnd.backGroud)
        {
            _m_wResultBackGroundWnd = new WCGGGUIWndResultBackGround(wnd.backGroud);
        }
        if (null != wnd.share)
        {
            _m_wShare = new WCGGGUIWndCommonShare(wnd.share);
        }

        _m_lTabList = new List<WCGGGUIWndBattleSettlementTab>();
        if (null != wnd.monoTabList)
        {
            WCGGGUIBattleSettlementTabMono monoTemp = null;
            WCGGGUIWndBattleSettlementTab wndTemp = null;
            for (int i = 0; i < wnd.monoTabList.Count; i++)
            {
                monoTemp = wnd.monoTabList[i];
                // Entries without a mono or tab component are skipped, so the tab list can be
                // shorter than monoTabList and its indexes need not match.
                if (null == monoTemp || null == monoTemp.monoTab) { continue; }

                wndTemp = new WCGGGUIWndBattleSettlementTab(monoTemp.monoTab, monoTemp.type);
                _m_lTabList.Add(wndTemp);
                wndTemp.clickSelectDelegate += _onSetSelectTab;
            }
        }
	}

    /// <summary>
    /// 设置分享信息
    /// </summary>
    /// <param name="_localImagePath"></param>
    /// <param name="_title"></param>
    /// <param name="_content"></param>
    /// <param name="_shareUrl"></param>
    public void setShareMsg(string _localImagePath, string _title = "", string _content = "", string _shareUrl = "")
    {
        if (_m_wShare != null)
        {
            // The wrapper takes the image path fourth, after title, content and URL; nothing
            // happens when the window has no share panel.
            _m_wShare.setShareMsg(_title, _content, _shareUrl, _localImagePath, null);
        }
    }

    private void _refreshWindow()
    {
        // The result is fetched on every show, so the window reflects the latest stored result
        // rather than a copy of its own.
        WCGBattleResultInfo info = WCGSingleton<BattleResultMgr>.instance.BattleResultInfo;
        if (null == info)
        {
            hideWnd();
            return;
        }

        // Reading the current tab here lets both grids build their rows with the interaction type
        // already chosen.
        EWCGBattleSettlementInteractive tabType = _m_wSelectTabView == null ? EWCGBattleSettlementInteractive.ADD_FRIEND : _m_wSelectTabView.tabType;

        if (_m_wSelfCam != null)
        {
            _m_wSelfCam.setPlayerList(info.selfCamp, info.roomType, tabType);
        }
        if (_m_wEnemyCam != null)
        {
            _m_wEnemyCam.setPlayerList(info.enemyCamp, info.roomType, tabType);
        }
        if (_m_wResultBackGroundWnd != null)
        {
            _m_wResultBackGroundWnd.refreshWidow();
        }

        // Replay is offered only when the shown result is not itself a replay; with IsReplay true
        // the button is hidden.
        ALUGUICommon.setGameObjEnable(wnd.btnReplay, !info.IsReplay);
        ALUGUICommon.setGameObjEnable(wnd.btnViewData);
    }

    private void _refreshInteractive(EWCGBattleSettlementInteractive _type)
    {
        if(null != _m_wSelfCam)
        {
            _m_wSelfCam.refreshInteractiveType(_type);
        }
        if(null != _m_wEnemyCam)
        {
            _m_wEnemyCam.refreshInteractiveType(_type);
        }
            
    }

    private void _onClickConfirmBtn(GameObject _go)
    {
        // Returns to the main scene first, then calls quitVoice on the battle voice manager.
        _ATWCGBasicUIScene<WCGGGUISceneBattleSettlement>.instance.ReturnToMain();
        WCGSingleton<WCGBattleVoiceMgr>.instance.quitVoice();
    }

    private void _onClickDataAll(GameObject _go)
    {
        ALUGUICommon.setGameObjEnable(wnd.btnViewData);
        ALUGUICommon.setGameObjDisable(wnd.btnViewALL);
        // Quits the data-analysis scene entered by _onClickDateBtn and swaps the two buttons back.
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneDataAnalysis>.instance.quitScene();
    }

    private void _onClickDateBtn(GameObject _go)
    {
        ALUGUICommon.setGameObjEnable(wnd.btnViewALL);
        ALUGUICommon.setGameObjDisable(wnd.btnViewData);
        // Hides this window and enters the data-analysis scene; the view-all button shown above is
        // the way back through _onClickDataAll.
        hideWnd();
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneDataAnalysis>.instance.enterScene();
    }

    private void _onClickReplayBtn(GameObject _go)
    {
        // Without a running battle stage there is no battle id or replay state, so the click does
        // nothing.
        if (null == _AWCGGStageBattle.instance)
        {
            return;
        }
        if (!_AWCGGStageBattle.instance.IsReplay)
        {
            // In a battle that is not a replay, the click sends a request for the player's newest
            // battle record.
            WCGGSClientListener.sendMsgByLog(WCGGSWriter_003_PlayerOp.make_018_ReqNewestPlayerBattleRecord());
        }
        else
        {
            WCGGStageBattleReplay replay = _AWCGGStageBattle.instance as WCGGStageBattleReplay;
            if (null == replay) { return; }
            // Replays pick the request by replay type: RECORD asks for the record detail and
            // TV_LIVE for the player record, both by the current battle id; any other type does
            // nothing.
            if (replay.replayType == EWCGReplayType.RECORD)
            {
                WCGSingleton<WCGBattleRecordMgr>.instance.reqBattleRecordDetail(_AWCGGStageBattle.instance.BattleMgr.battleId);
            }
            else if (replay.replayType == EWCGReplayType.TV_LIVE)
            {
                WCGSingleton<WCGBattleRecordMgr>.instance.reqBattlePlayerRecord(_AWCGGStageBattle.instance.BattleMgr.battleId);
            }
            else
            {
                return;
            }
        }
    }

    public void showHonorDetail()
    {
        // The honor popup hides itself at init, so this is the only call in this class that makes
        // it visible.
        if (null != _m_wHonorDetailGrid)
        {
            _m_wHonorDetailGrid.showWnd();
        }
    }

    private void _setSelectTab(EWCGBattleSettlementInteractive _tabView)
    {
        WCGGGUIWndBattleSettlementTab temp = null;
        // If several tabs share the requested type, each is selected in turn and the last one ends
        // up selected.
        for (int i = 0; i < _m_lTabList.Count; i++)
        {
            temp = _m_lTabList[i];
            if (null == temp) { continue; }
            if (temp.tabType == _tabView)
            {
                _onSetSelectTab(temp);
            }               
        }
    }

    private void _onSetSelectTab(WCGGGUIWndBattleSettlementTab _tabItem)
    {
        // A null tab or the tab already selected returns at once, so a repeated click neither
        // toggles it off nor refreshes the grids.
        if(null == _tabItem || _m_wSelectTabView == _tabItem)
        {
            return;
        }

        if (null != _m_wSelectTabView)
        {
            _m_wSelectTabView.setSelected(false);
        }
        _m_wSelectTabView = _tabItem;
        if (null != _m_wSelectTabView)
        {
            _m_wSelectTabView.setSelected(true);
            // Both player grids switch their rows to the chosen interaction type.
            _refreshInteractive(_m_wSelectTabView.tabType);
        }
    }

	#endregion // ---_ATWCGGUIBasicWnd<WCGGGUIMonoBattleSettlementOpponent>

	/// --- 单例设置 ---
	private static WCGGGUIWndBattleSettlementOpponent _g_instance = new WCGGGUIWndBattleSettlementOpponent();
}
