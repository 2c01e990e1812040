/*
 * Shows the post-battle data analysis window: a singleton on the addition layer that holds four
 * sub-grids (units, heroes, resources, battle data), a background, and a column of tabs that
 * switch between the grids. When the mono object is ready, _onWndInitDone wraps each grid and tab.
 * It then fills every grid from each team result, self camp first, and binds the close, replay and
 * confirm buttons. Filling makes every grid visible, so _onShowWnd then selects the tab that
 * matches the mono's default type, which leaves only that tab's grid shown. _onReset resets the
 * pieces but keeps them, while _onDiscard discards them and drops every reference.
 */
using UnityEngine;
using System.Collections.Generic;

using GarvaFen;

/// <summary>
/// 战斗数据分析界面
/// </summary>
public class WCGGGUIWndDataAnalysis : _AWCGGGUIBasicWnd<WCGGGUIMonoDataAnalysis>
{
    /// <summary>
    /// 兵种数据分析子界面
    /// </summary>
    private WCGGGUIWndActorDataAnalysisGrid _m_wActorDataAnalysisSubWnd;

    /// <summary>
    /// 英雄数据分析子界面
    /// </summary>
    private WCGGGUIWndHeroDataAnalysisGrid _m_wHeroDataAnalysisSubWnd;

    /// <summary>
    /// 资源数据分析子界面
    /// </summary>
    private WCGGGUIWndResourceDataAnalysisGrid _m_wResourceDataAnalysisSubWnd;

    /// <summary>
    /// 战斗数据分析子界面
    /// </summary>
    private WCGGGUIWndBattleDataAnalysisGrid _m_wBattleDataAnalysisSubWnd;

    /// <summary>
    /// 背景界面
    /// </summary>
    private WCGGGUIWndResultBackGround _m_wResultBackGroundWnd;

    /// <summary>
    /// TAB标签列表
    /// </summary>
    private List<WCGGGUIWndBattleDataAnalysisTabItem> _m_lDataAnalysisTabList;

    /// <summary>
    /// 当前选中的TAB标签
    /// </summary>
    private WCGGGUIWndBattleDataAnalysisTabItem _m_sCurrentSelectItem;

    /// <summary>
    /// 战斗数据分析界面
    /// </summary>
    protected WCGGGUIWndDataAnalysis()
        : base(EALUIWndLayer.ADDITION)
    {
    }

    /// <summary>
    /// Builds the window lazily if the static field is null; the field initializer already creates
    /// one, so callers get the same window object on each access.
    /// </summary>
    public static WCGGGUIWndDataAnalysis instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIWndDataAnalysis();
            }

            return _g_instance;
        }
    }

    /// <summary>
    /// 获取界面素材位置。
    /// </summary>
    protected override string _monoAssetPath
    {
        get
        {
            return WCGGGUIMonoDataAnalysis.assetPath;
        }
    }

    /// <summary>
    /// 获取界面对象名。
    /// </summary>
    protected override string _monoObjName
    {
        get
        {
            return WCGGGUIMonoDataAnalysis.objName;
        }
    }

    /// <summary>
    /// 界面素材加载管理器。
    /// </summary>
    protected override ALResourceCore _resourceCore
    {
        get
        {
            return WCGGameResCore.instance;
        }
    }

    /// <summary>
    /// 当界面打开时调用。
    /// </summary>
    protected override void _onShowWnd()
    {
        // Runs on every show, so the default tab is applied again each time the window opens; this
        // is what hides the grids that _initCampTeamDataAnalysisInfo made visible.
        _setTabItem();
    }

    /// <summary>
    /// 当界面关闭时调用。
    /// </summary>
    protected override void _onHideWnd()
    {
    }

    /// <summary>
    /// 当界面重置时调用。
    /// </summary>
    protected override void _onReset()
    {
        // Reset keeps the tab wrappers and sub-grids for reuse and only resets their state, unlike
        // _onDiscard, which also drops the references.
        if (null != _m_lDataAnalysisTabList)
        {
            WCGGGUIWndBattleDataAnalysisTabItem tempTabItem = null;
            for (int i = 0; i < _m_lDataAnalysisTabList.Count; ++i)
            {
                tempTabItem = _m_lDataAnalysisTabList[i];
                if (null == tempTabItem)
                {
                    continue;
                }

                tempTabItem.resetWnd();
            }
        }
        // Cleared so the next _setTabItem call does not treat the default tab as already selected;
        // otherwise _OnClickSelectTechnologyTabItem would return early and the grids would not
        // switch.
        _m_sCurrentSelectItem = null;
        if (null != _m_wActorDataAnalysisSubWnd)
        {
            _m_wActorDataAnalysisSubWnd.resetWnd();
        }

        if (null != _m_wHeroDataAnalysisSubWnd)
        {
            _m_wHeroDataAnalysisSubWnd.resetWnd();
        }

        if (null != _m_wResourceDataAnalysisSubWnd)
        {
            _m_wResourceDataAnalysisSubWnd.resetWnd();
        }

        if (null != _m_wBattleDataAnalysisSubWnd)
        {
            _m_wBattleDataAnalysisSubWnd.resetWnd();
        }

        if (null != _m_wResultBackGroundWnd)
        {
            _m_wResultBackGroundWnd.resetWnd();
        }
    }

    /// <summary>
    /// 当界面隐藏释放时调用。
    /// </summary>
    protected override void _onDiscard()
    {
        // Each tab is discarded before the list is cleared and set to null, so a later
        // _onWndInitDone starts from a new list.
        if (null != _m_lDataAnalysisTabList)
        {
            WCGGGUIWndBattleDataAnalysisTabItem tempTabItem = null;
            for (int i = 0; i < _m_lDataAnalysisTabList.Count; ++i)
            {
                tempTabItem = _m_lDataAnalysisTabList[i];
                if (null == tempTabItem)
                {
                    continue;
                }

                tempTabItem.discard();
            }

            _m_lDataAnalysisTabList.Clear();
        }
        _m_lDataAnalysisTabList = null;
        
        _m_sCurrentSelectItem = null;

        if (null != _m_wActorDataAnalysisSubWnd)
        {
            _m_wActorDataAnalysisSubWnd.discard();
        }

        if (null != _m_wHeroDataAnalysisSubWnd)
        {
            _m_wHeroDataAnalysisSubWnd.discard();
        }

        if (null != _m_wResourceDataAnalysisSubWnd)
        {
            _m_wResourceDataAnalysisSubWnd.discard();
        }

        if (null != _m_wBattleDataAnalysisSubWnd)
        {
            _m_wBattleDataAnalysisSubWnd.discard();
        }

        if (null != _m_wResultBackGroundWnd)
        {
            _m_wResultBackGroundWnd.discard();
        }

        // With these fields null, the null checks in _onReset and _initCampTeamDataAnalysisInfo
        // skip the grids until _onWndInitDone wraps them again.
        _m_wActorDataAnalysisSubWnd = null;
        _m_wHeroDataAnalysisSubWnd = null;
        _m_wResourceDataAnalysisSubWnd = null;
        _m_wResultBackGroundWnd = null;
        _m_wBattleDataAnalysisSubWnd = null;
    }

    /// <summary>
    /// 当界面对象初始化完毕后根据传入的数据信息初始化界面状态。
    /// </summary>
    protected override void _onWndInitDone()
    {
        // Nothing is built without the mono object, because every later step reads its child
        // references.
        if (null == wnd)
        {
            return;
        }
        // Each grid is wrapped and hidden at once. A missing grid leaves its field null, and only
        // a missing unit grid is logged.
        if (null != wnd.actorDataAnalysisGrid)
        {
            _m_wActorDataAnalysisSubWnd = new WCGGGUIWndActorDataAnalysisGrid(wnd.actorDataAnalysisGrid);
            _m_wActorDataAnalysisSubWnd.hideWnd();
        }
        else
        {
            Debug.LogError("wnd.actorDataAnalysisGrid == null");
        } 
        if (null != wnd.heroDataAnalysisGrid)
        {
            _m_wHeroDataAnalysisSubWnd = new WCGGGUIWndHeroDataAnalysisGrid(wnd.heroDataAnalysisGrid);
            _m_wHeroDataAnalysisSubWnd.hideWnd();
        }

        if (null != wnd.resourceDataAnalysisGrid)
        {
            _m_wResourceDataAnalysisSubWnd = new WCGGGUIWndResourceDataAnalysisGrid(wnd.resourceDataAnalysisGrid);
            _m_wResourceDataAnalysisSubWnd.hideWnd();
        }

        if (null != wnd.battleDataAnalysisGrid)
        {
            _m_wBattleDataAnalysisSubWnd = new WCGGGUIWndBattleDataAnalysisGrid(wnd.battleDataAnalysisGrid);
            _m_wBattleDataAnalysisSubWnd.hideWnd();
        }
        
        // The background is wrapped and refreshed here, once per init.
        if (null != wnd.backGroud)
        {
            _m_wResultBackGroundWnd = new WCGGGUIWndResultBackGround(wnd.backGroud);
            _m_wResultBackGroundWnd.refreshWidow();
        }

        // An existing list is kept, so a new one is created only on first init or after _onDiscard
        // has set it to null.
        if(_m_lDataAnalysisTabList == null)
        {
            _m_lDataAnalysisTabList = new List<WCGGGUIWndBattleDataAnalysisTabItem>();
        }

        if(null != wnd._m_lDataAnalysisTabList)
        {
            WCGGGUIMonoBattleDataAnalysisTabItem tempMonoBattleDataAnalysisTabItem = null;
            for (int i = 0; i < wnd._m_lDataAnalysisTabList.Count; ++i )
            {
                tempMonoBattleDataAnalysisTabItem = wnd._m_lDataAnalysisTabList[i];
                if (tempMonoBattleDataAnalysisTabItem == null)
                {
                    continue;
                }
                WCGGGUIWndBattleDataAnalysisTabItem tempWcgggUIWndBattleDataAnalysisTabItem = new WCGGGUIWndBattleDataAnalysisTabItem(tempMonoBattleDataAnalysisTabItem);
                _m_lDataAnalysisTabList.Add(tempWcgggUIWndBattleDataAnalysisTabItem);
                // Every tab wrapper reports its clicks to _OnClickSelectTechnologyTabItem, which
                // does the grid switching.
                tempWcgggUIWndBattleDataAnalysisTabItem.clickDelegate += _OnClickSelectTechnologyTabItem;
            }
            // No tab is marked selected yet; _setTabItem picks the default one when the window is
            // shown.
            _m_sCurrentSelectItem = null;
        }

        //查找当前玩家阵营与非当前阵营
        WCGBattleCampInfo _selfCampInfo = null;
        WCGBattleCampInfo _enemyCampInfo = null;
        // Walks the teams until it has seen both a self-camp team and an other-camp team, and a
        // later self team overwrites an earlier one. For example, teams [self A, self B, enemy C]
        // end with self = B and enemy = C, and the loop stops at C.
        for (int i = 0; i < _AWCGGStageBattle.instance.BattleMgr.Count; i++)
        {
            WCGBattleTeam tempBattleTeam = _AWCGGStageBattle.instance.BattleMgr[i];
            if (tempBattleTeam == null)
                continue;
            if (_AWCGGStageBattle.instance.BattleMgr.checkSelfCam(tempBattleTeam.campInfo.CampID))
            {
                _selfCampInfo = tempBattleTeam.campInfo;
            }
            else
            {
                _enemyCampInfo = tempBattleTeam.campInfo;
            }
            if (_selfCampInfo != null && _enemyCampInfo != null)
                break;
        }

        // The self camp goes first (true) and the other camp second (false), so each grid receives
        // the self camp's entries before the opponent's.
        _initCampTeamDataAnalysisInfo(_AWCGGStageBattle.instance.StageBattleResult.getCampResultWithInSelf(true));
        _initCampTeamDataAnalysisInfo(_AWCGGStageBattle.instance.StageBattleResult.getCampResultWithInSelf(false));

        ALUGUICommon.combineBtnClick(wnd.closeBtn, _onCloseBtnClick);
        ALUGUICommon.combineBtnClick(wnd.btnReplay, _onClickReplayBtn);
        ALUGUICommon.combineBtnClick(wnd.btnComfirm, _onClickConfirmBtn);
    }

    /// <summary>
    /// Outside a replay, this asks the server for the player's newest battle record. Inside a
    /// replay, the stage must be a WCGGStageBattleReplay, and its replay type decides which record
    /// request is sent for the current battle id.
    /// </summary>
    private void _onClickReplayBtn(GameObject _go)
    {
        if (_AWCGGStageBattle.instance == null)
        {
            return;
        }
        if (!_AWCGGStageBattle.instance.IsReplay)
        {
            WCGGSClientListener.sendMsgByLog(WCGGSWriter_003_PlayerOp.make_018_ReqNewestPlayerBattleRecord());
        }
        else
        {
            WCGGStageBattleReplay _stageBattle = _AWCGGStageBattle.instance as WCGGStageBattleReplay;
            if (_stageBattle == null)
            {
                Debug.LogError("error! _AWCGGStageBattle.instance is not WCGGStageBattleReplay");
                return;
            }
            // Only RECORD and TV_LIVE send a request; any other replay type is logged and nothing
            // is sent.
            if (_stageBattle.replayType == EWCGReplayType.RECORD)
            {
                WCGSingleton<WCGBattleRecordMgr>.instance.reqBattleRecordDetail(_AWCGGStageBattle.instance.BattleMgr.battleId);
            }
            else if (_stageBattle.replayType == EWCGReplayType.TV_LIVE)
            {
                WCGSingleton<WCGBattleRecordMgr>.instance.reqBattlePlayerRecord(_AWCGGStageBattle.instance.BattleMgr.battleId);
            }
            else
            {
                Debug.LogError("error!battleStage.replayType:  " + _stageBattle.replayType);
            }
        }
    }

    //初始化队伍战斗数据需要的信息
    private void _initCampTeamDataAnalysisInfo(WCGCampResult _info)
    {
        // A null camp result adds nothing to any grid.
        if (_info == null)
        {
            return;
        }

        //为每一个wnd赋值
        for (int i = 0; i < _info.Count; ++i)
        {
            // For each non-null team result, every grid that exists is shown and given the team
            // and its camp side. For example, a camp with two team results adds two sets of
            // entries to each grid. Grids whose field is null are skipped.
            WCGTeamResult tempTeamResult = _info.getTeamResultByIndex(i);
            if (tempTeamResult != null)
            {
                if (_m_wActorDataAnalysisSubWnd != null)
                {
                    _m_wActorDataAnalysisSubWnd.showWnd();
                    _m_wActorDataAnalysisSubWnd.subWndItemInit(tempTeamResult, _info.IsSelfCamp);
                }
                
                if(_m_wHeroDataAnalysisSubWnd != null)
                {
                    _m_wHeroDataAnalysisSubWnd.showWnd();
                    _m_wHeroDataAnalysisSubWnd.subWndItemInit(tempTeamResult, _info.IsSelfCamp);
                }
                
                if (_m_wResourceDataAnalysisSubWnd != null)
                {
                    _m_wResourceDataAnalysisSubWnd.showWnd();
                    _m_wResourceDataAnalysisSubWnd.subWndItemInit(tempTeamResult, _info.IsSelfCamp);
                }
                
                if (_m_wBattleDataAnalysisSubWnd != null)
                {
                    _m_wBattleDataAnalysisSubWnd.showWnd();
                    _m_wBattleDataAnalysisSubWnd.subWndItemInit(tempTeamResult, _info.IsSelfCamp);
                }
            }
        }
    }

    //关闭按钮点击事件
    private void _onCloseBtnClick(GameObject go)
    {
        // Leaves the addition scene that hosts this window, then shows the settlement window again
        // so the player returns to it.
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneDataAnalysis>.instance.quitScene();
        //重新打开战斗结算界面
        WCGGGUIWndBattleSettlementOpponent.instance.showWnd();
    } 

    private void _onClickConfirmBtn(GameObject _go)
    {
        // Leaves the settlement scene for the main scene instead of going back to the settlement
        // window.
        _ATWCGBasicUIScene<WCGGGUISceneBattleSettlement>.instance.ReturnToMain();
    }

    //左侧TAB标签点击事件
    public void _OnClickSelectTechnologyTabItem(WCGGGUIWndBattleDataAnalysisTabItem _tabItem)
    {
        // Null tabs and clicks on the tab that is already selected are ignored, so a repeated
        // click does no work.
        if (null == _tabItem || _m_sCurrentSelectItem == _tabItem)
        {
            return;
        }

        // The previous tab is deselected before the new one is marked, so at most one tab is
        // highlighted.
        if (null != _m_sCurrentSelectItem)
        {
            _m_sCurrentSelectItem.setSelected(false);
        }

        _m_sCurrentSelectItem = _tabItem;
        _m_sCurrentSelectItem.setSelected(true);

        // A tab without a mono object still becomes the selected tab, but the visible grid stays
        // as it was.
        if(null == _tabItem.wnd)
        {
            return;
        }

        // Each known type shows its own grid and hides the other three; a type that matches none
        // of the branches leaves visibility unchanged.
        if(_tabItem.wnd.tableType == DataAnalysisType.ARM)
        {
            _m_wActorDataAnalysisSubWnd.showWnd();
            _m_wHeroDataAnalysisSubWnd.hideWnd();
            _m_wResourceDataAnalysisSubWnd.hideWnd();
            _m_wBattleDataAnalysisSubWnd.hideWnd();
            
        }
        else if (_tabItem.wnd.tableType == DataAnalysisType.HERO)
        {
            _m_wActorDataAnalysisSubWnd.hideWnd();
            _m_wHeroDataAnalysisSubWnd.showWnd();
            _m_wResourceDataAnalysisSubWnd.hideWnd();
            _m_wBattleDataAnalysisSubWnd.hideWnd();
        }
        else if (_tabItem.wnd.tableType == DataAnalysisType.RESOURCE)
        {
            _m_wActorDataAnalysisSubWnd.hideWnd();
            _m_wHeroDataAnalysisSubWnd.hideWnd();
            _m_wResourceDataAnalysisSubWnd.showWnd();
            _m_wBattleDataAnalysisSubWnd.hideWnd();
        }
        else if (_tabItem.wnd.tableType == DataAnalysisType.BATTLE_DATA)
        {
            _m_wBattleDataAnalysisSubWnd.showWnd();
            _m_wActorDataAnalysisSubWnd.hideWnd();
            _m_wHeroDataAnalysisSubWnd.hideWnd();
            _m_wResourceDataAnalysisSubWnd.hideWnd();
        }
    }

    //TAB默认选择
    private void _setTabItem()
    {
        if (null == wnd)
        {
            return;
        }

        // Every tab whose type equals the mono's default type is selected in turn, and the loop
        // does not break, so if two tabs share that type the later one ends up selected. For
        // example, a default of HERO selects the hero tab and leaves only the hero grid visible.
        // The list must exist at this point; _onDiscard sets it to null.
        for (int i = 0; i < _m_lDataAnalysisTabList.Count; i++)
        {            
            if (wnd.defauleDataGridType == _m_lDataAnalysisTabList[i].wnd.tableType)
            {
                _OnClickSelectTechnologyTabItem(_m_lDataAnalysisTabList[i]);                 
            }            
        }
    }

    /// <summary>
    /// 界面实例
    /// </summary>
    private static WCGGGUIWndDataAnalysis _g_instance = new WCGGGUIWndDataAnalysis();
}
