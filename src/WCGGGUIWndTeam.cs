/*
 * Edits a battle team lineup for one race, using a window that is reached through a single shared
 * instance. Race tabs pick the race, and four race grids list that race's cards: indices 0 to 2
 * hold unit levels 1 to 3 and index 3 holds heroes. Two team grids hold the chosen units and
 * heroes, capped by the team config counts. A pick first joins the matching race grid and then the
 * team grid, so both stay in step, and level gates require a level-1 pick before level 2 and a
 * level-2 pick before level 3. _onWndInitDone must run before _onShowWnd, which selects the race;
 * the done button validates, saves through LANRARIABattleTeamSetting and calls the editor's
 * onDoneAction, while a per-frame task counts down to a deadline.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using GarvaFen;

/// <summary>
/// Window for the team lineup. Its state is the selected race tab, the selected view tab and one
/// reused team info object, which refreshTeamIds fills before each save.
/// </summary>
public class WCGGGUIWndTeam : _AWCGGGUIBasicWnd<WCGGGUIMonoTeam>
{
    /// <summary>
    /// Created eagerly; the instance getter only builds a new window when this field has become
    /// null.
    /// </summary>
    private static WCGGGUIWndTeam _g_instance = new WCGGGUIWndTeam();
    /// <summary>
    /// 队伍页签列表
    /// </summary>
    private List<WCGGGUIWndCommonRaceTabItem> _m_lRaceTabList;
    /// <summary>
    /// 视图页签
    /// </summary>
    private List<WCGGGUIWndCardViewTab> _m_lViewTabList;
    /// <summary>
    /// 当前选中的种族页签
    /// </summary>
    private WCGGGUIWndCommonRaceTabItem _m_wSelectRaceItem;
    /// <summary>
    /// 选中的视图页签
    /// </summary>
    private WCGGGUIWndCardViewTab _m_wSelectViewTabItem;
    /// <summary>
    /// 种族小屋列表
    /// </summary>
    private List<WCGGGUIWndRaceArmsGrid> _m_lRaceArmsGridList;
    /// <summary>
    /// 种族小屋
    /// </summary>
    private WCGGGUIWndCommonActorSubWnd _m_wHouseSubWnd;
    /// <summary>
    /// 兵种阵容窗口
    /// </summary>
    private WCGGGUIWndTeamUnitGrid _m_wTeamArmsSubWnd;
    /// <summary>
    /// 英雄阵容窗口
    /// </summary>
    private WCGGGUIWndTeamUnitGrid _m_wTeamHeroSubWnd;
    /// <summary>
    /// 默认好的阵容缓存
    /// </summary>
    private LANRARIABattleTeamInfo _m_raceCacheTeamInfo = null;
    /// <summary>
    /// 当前阵容信息
    /// </summary>
    private LANRARIABattleTeamInfo _m_btCurrentTeamInfo;
    /// <summary>
    /// 查看的种族id
    /// </summary>
    private long _m_lViewRaceId = 0;
    /// <summary>
    /// 倒计时触发的时间
    /// </summary>
    private long _m_lCountdownTime = 0;
    /// <summary>
    /// 现在的倒计时
    /// </summary>
    private long _m_lCurTime;
    /// <summary>
    /// 上一次的倒计时
    /// </summary>
    private long _m_lLastTime;
    /// <summary>
    /// 帧任务
    /// </summary>
    private WCGMonoTaskFrameCall _m_ftFrameTask;
    /// <summary>
    /// 是否停止
    /// </summary>
    private bool _m_bIsStop = true;
    /// <summary>
    /// Opens on the NORMAL layer with an empty current team info, so refreshTeamIds can fill it
    /// without a null check on first use.
    /// </summary>
    protected WCGGGUIWndTeam() : base(GarvaFen.EALUIWndLayer.NORMAL) { _m_raceCacheTeamInfo = null; _m_btCurrentTeamInfo = new LANRARIABattleTeamInfo(); }
    /// <summary>
    /// Lazy fallback that returns the same object on every call after the first.
    /// </summary>
    public static WCGGGUIWndTeam instance { get { if (_g_instance == null) { _g_instance = new WCGGGUIWndTeam(); } return _g_instance; } }
    public WCGGGUIWndCommonRaceTabItem selectRaceTab { get { return _m_wSelectRaceItem; } }
    #region override
    protected override string _monoAssetPath { get { return WCGGGUIMonoTeam.assetPath; } }
    protected override string _monoObjName { get { return WCGGGUIMonoTeam.objName; } }
    protected override ALResourceCore _resourceCore { get { return WCGGameResCore.instance; } }
    /// <summary>
    /// Runs on every show. The message hooks made here are paired with the unhooks in _onHideWnd,
    /// so showing twice without a hide would register the handlers twice.
    /// </summary>
    protected override void _onShowWnd()
    {
        WinMsg.RegisterMsg(WinMsgType.CARD_ATLAS_CHIP_CHG, _onCardChipChg);
        WinMsg.RegisterMsg(WinMsgType.CARD_ATLAS_UNLOCK, _onCardUnlock);
        // Discards any running frame task before making a new one, so repeated shows keep only one
        // countdown task.
        _initUpdateTask();
        if (_m_lRaceArmsGridList != null)
        {
            for (int li = 0; li < _m_lRaceArmsGridList.Count; li++)
            {
                _m_lRaceArmsGridList[li].showWnd();
            }
        }
        if (_m_wHouseSubWnd != null)
        {
            _m_wHouseSubWnd.showWnd();
        }
        if (_m_wTeamArmsSubWnd != null)
        {
            _m_wTeamArmsSubWnd.showWnd();
        }
        if (_m_wTeamHeroSubWnd != null)
        {
            _m_wTeamHeroSubWnd.showWnd();
        }
        // The OWNED view tab is chosen before the race. On a first show no race is selected yet,
        // so this only marks the tab, and the race selection that follows refills the grids with
        // the show-unusable flag false.
        _setSelectViewTab(EWCGCardViewTab.OWNED);
        // Race priority is the id set through setViewRaceId, then the race of the editor's
        // previous team, then wnd.defaultRaceId when it is positive, and otherwise the fixed id
        // 2000. If no tab carries the id, the earlier selection stays.
        if (_m_lViewRaceId > 0)
        {
            _setSelectRace(_m_lViewRaceId);
        }//指定显示种族
        else if (WCGGGUIAddSceneTeamEditor.instance.preTeamInfo != null)              //显示原有种族阵容
        {
            _setSelectRace(WCGGGUIAddSceneTeamEditor.instance.preTeamInfo.RaceId);
        }
        else//默认显示人族
        {
            _setSelectRace(wnd.defaultRaceId > 0 ? wnd.defaultRaceId : 2000);
        }

        // The config name shown is the translation of the team config's name key.
        ALUGUICommon.setLabelTxt(wnd.txtConfigName, WCGSingleton<WCGTextTranslate>.instance.getLanguage(WCGGGUIAddSceneTeamEditor.instance.TeamConfigRef.name));
        // Runs after the race selection refilled the grids, so every list starts scrolled to the
        // top.
        for (int li = 0; li < _m_lRaceArmsGridList.Count; li++)
        {
            _m_lRaceArmsGridList[li].scrollMoveToTop();
        }
    }

    /// <summary>
    /// Undoes the hooks and the frame task from _onShowWnd. It also clears the requested race id,
    /// so the next show falls back to the previous team or the default race unless setViewRaceId is
    /// called again.
    /// </summary>
    protected override void _onHideWnd()
    {
        WinMsg.UnregisterMsg(WinMsgType.CARD_ATLAS_CHIP_CHG, _onCardChipChg);
        WinMsg.UnregisterMsg(WinMsgType.CARD_ATLAS_UNLOCK, _onCardUnlock);

        _discardUpdateTask();

        _m_lViewRaceId = 0;
    }

    /// <summary>
    /// Resets child widgets and drops the cached saved team and the requested race. The selected
    /// race and view tab references are kept, so a later setSelectRace on the same tab returns
    /// early.
    /// </summary>
    protected override void _onReset()
    {
        if (_m_lRaceTabList != null)
        {
            WCGGGUIWndCommonRaceTabItem pRaceTabItem = null;
            for (int i = 0; i < _m_lRaceTabList.Count; i++)
            {
                pRaceTabItem = _m_lRaceTabList[i];
                if (pRaceTabItem == null) continue;
                pRaceTabItem.resetWnd();
            }
        }
        if (_m_lViewTabList != null)
        {
            for (int i = 0; i < _m_lViewTabList.Count; i++)
            {
                _m_lViewTabList[i].resetWnd();
            }
        }
        if (_m_lRaceArmsGridList != null)
        {
            WCGGGUIWndRaceArmsGrid pArmsSubWnd = null;
            for (int i = 0; i < _m_lRaceArmsGridList.Count; i++)
            {
                pArmsSubWnd = _m_lRaceArmsGridList[i];
                if (pArmsSubWnd != null)
                    pArmsSubWnd.resetWnd();
            }
        }
        if (_m_wHouseSubWnd != null)
        {
            _m_wHouseSubWnd.resetWnd();
        }
        if (_m_wTeamArmsSubWnd != null)
        {
            _m_wTeamArmsSubWnd.resetWnd();
        }
        if (_m_wTeamHeroSubWnd != null)
        {
            _m_wTeamHeroSubWnd.resetWnd();
        }
        _m_raceCacheTeamInfo = null;

        _m_lViewRaceId = 0;
    }

    /// <summary>
    /// Tears down everything _onWndInitDone built and unhooks the skin event and state-change
    /// message it registered.
    /// </summary>
    protected override void _onDiscard()
    {
        WCGSingleton<WCGCardSkinMgr>.instance.AcSkinStateChg -= _skinStateChg;

        if (_m_lRaceTabList != null)
        {
            WCGGGUIWndCommonRaceTabItem pRaceTabItem = null;
            for (int i = 0; i < _m_lRaceTabList.Count; i++)
            {
                pRaceTabItem = _m_lRaceTabList[i];
                if (pRaceTabItem == null) continue;
                pRaceTabItem.discard();
            }
            // The race tab list is emptied but not set to null, so the next _onWndInitDone reuses
            // the same list object.
            _m_lRaceTabList.Clear();
        }
        if (_m_lViewTabList != null)
        {
            for (int i = 0; i < _m_lViewTabList.Count; i++)
            {
                _m_lViewTabList[i].discard();
            }
            _m_lViewTabList.Clear();
            _m_lViewTabList = null;
        }
        if (_m_lRaceArmsGridList != null)
        {
            WCGGGUIWndRaceArmsGrid pArmsSubWnd = null;
            for (int i = 0; i < _m_lRaceArmsGridList.Count; i++)
            {
                pArmsSubWnd = _m_lRaceArmsGridList[i];
                if (pArmsSubWnd != null)
                    pArmsSubWnd.discard();
            }
            _m_lRaceArmsGridList.Clear();
            _m_lRaceArmsGridList = null;
        }
        if (_m_wHouseSubWnd != null)
        {
            _m_wHouseSubWnd.discard();
        }
        _m_wHouseSubWnd = null;
        if (_m_wTeamArmsSubWnd != null)
        {
            _m_wTeamArmsSubWnd.discard();
        }
        _m_wTeamArmsSubWnd = null;
        if (_m_wTeamHeroSubWnd != null)
        {
            _m_wTeamHeroSubWnd.discard();
        }
        _m_wTeamHeroSubWnd = null;
        _m_wSelectRaceItem = null;
        _m_wSelectViewTabItem = null;
        _m_raceCacheTeamInfo = null;
        // Setting this to null is allowed because refreshTeamIds rebuilds the object when it finds
        // null.
        _m_btCurrentTeamInfo = null;
        _m_lViewRaceId = 0;
        WinMsg.UnregisterMsg(WinMsgType.CARD_ATLAS_STATE_CHANGE, _onCardStateChged);
    }

    /// <summary>
    /// Wraps each mono piece of the loaded window in its controller and wires the callbacks. Later
    /// code depends on the order of raceArmsGridList: entries 0 to 2 are filled as unit levels 1 to
    /// 3 and entry 3 as heroes, and most lineup methods do nothing with fewer than four grids.
    /// </summary>
    protected override void _onWndInitDone()
    {
        if (wnd == null)
            return;
        if (wnd.raceArmsGridList != null)
        {
            WCGGGUIWndRaceArmsGrid pArmsSubWnd = null;
            _m_lRaceArmsGridList = new List<WCGGGUIWndRaceArmsGrid>();
            for (int i = 0; i < wnd.raceArmsGridList.Count; i++)
            {
                pArmsSubWnd = new WCGGGUIWndRaceArmsGrid(wnd.raceArmsGridList[i]);
                // Race grids report direct picks to setActorSelect and picks restored from a saved
                // team to setCacheActorSelect.
                pArmsSubWnd.onSetActorSelect += setActorSelect;
                pArmsSubWnd.onSetCacheActorSelect += setCacheActorSelect;
                _m_lRaceArmsGridList.Add(pArmsSubWnd);
            }
        }
        if (wnd.raceCarryItemList != null)
        {
            int nRaceCarryListCount = wnd.raceCarryItemList.Count;
            if (nRaceCarryListCount > 0)
            {
                // Only the first carry item becomes the house slot; a long press on it opens the
                // card info node.
                _m_wHouseSubWnd = new WCGGGUIWndCommonActorSubWnd(wnd.raceCarryItemList[0]);
                _m_wHouseSubWnd.LongPressDelegate += _onLongPressActor;
            }
        }
        // Team grids are built only when a team config exists; their capacities come from
        // max_army_count and max_hero_count.
        if ((wnd.teamArmsGrid != null) && (WCGGGUIAddSceneTeamEditor.instance.TeamConfigRef != null))
        {
            _m_wTeamArmsSubWnd = new WCGGGUIWndTeamUnitGrid(wnd.teamArmsGrid, EWCGActorType.NORMAL, WCGGGUIAddSceneTeamEditor.instance.TeamConfigRef.max_army_count);
            _m_wTeamArmsSubWnd.onResumeActorSelect += resumeActorSelect;
            // Only the unit team grid gets the hit-test callback _setSubItemState; the hero grid
            // has none.
            _m_wTeamArmsSubWnd.actorSubWndFunc += _setSubItemState;
        }
        if ((wnd.teamHeroGrid != null) && (WCGGGUIAddSceneTeamEditor.instance.TeamConfigRef != null))
        {
            _m_wTeamHeroSubWnd = new WCGGGUIWndTeamUnitGrid(wnd.teamHeroGrid, EWCGActorType.HERO, WCGGGUIAddSceneTeamEditor.instance.TeamConfigRef.max_hero_count);
            _m_wTeamHeroSubWnd.onResumeActorSelect += resumeActorSelect;
        }
        if (_m_lRaceTabList == null)
        {
            _m_lRaceTabList = new List<WCGGGUIWndCommonRaceTabItem>();
        }
        if (wnd.raceTabList != null)
        {
            WCGGGUIMonoCommonRaceTabItem pMonoRaceTabItem = null;
            WCGGGUIWndCommonRaceTabItem pRaceTabItem = null;
            for (int i = 0; i < wnd.raceTabList.Count; i++)
            {
                pMonoRaceTabItem = wnd.raceTabList[i];
                if (pMonoRaceTabItem == null)
                    continue;
                pRaceTabItem = new WCGGGUIWndCommonRaceTabItem(pMonoRaceTabItem);
                _m_lRaceTabList.Add(pRaceTabItem);
                // Each race tab click goes through _onClickRace to setSelectRace.
                pRaceTabItem.clickDelegate += _onClickRace;
            }
        }

        // Unlike the race tab list, this list is rebuilt fresh on every init. Entries with no
        // toggle mono are skipped.
        _m_lViewTabList = new List<WCGGGUIWndCardViewTab>();
        if (wnd.viewTabList != null)
        {
            WCGGGUICardViewTabMono pTabMono = null;
            WCGGGUIWndCardViewTab pTabItem = null;
            for (int i = 0; i < wnd.viewTabList.Count; i++)
            {
                pTabMono = wnd.viewTabList[i];
                if (pTabMono == null || pTabMono.monoTab == null)
                    continue;
                pTabItem = new WCGGGUIWndCardViewTab(pTabMono.monoTab, pTabMono.type);
                pTabItem.clickSelectDelegate += _setSelectViewTab;
                _m_lViewTabList.Add(pTabItem);
            }
        }

        ALUGUICommon.combineBtnClick(wnd.btnReturn, _onClickReturnBtn);
        // Fight and save run the same done handler; the two lines after this show exactly one of
        // them, chosen by the editor's isFight flag.
        ALUGUICommon.combineBtnClick(wnd.btnFight, _onClickDoneBtn);
        ALUGUICommon.combineBtnClick(wnd.btnSave, _onClickDoneBtn);
        ALUGUICommon.setGameObjEnable(wnd.btnSave, !WCGGGUIAddSceneTeamEditor.instance.isFight);
        ALUGUICommon.setGameObjEnable(wnd.btnFight, WCGGGUIAddSceneTeamEditor.instance.isFight);
        ALUGUICommon.combineBtnClick(wnd.btnLockRaceTip, _onClickLockRaceTipBtn);

       // The editor's countdownTime is an absolute deadline on the Time.realtimeSinceStartup
       // clock, compared in whole seconds. Example: a deadline of 500 and a clock of 470.8 give
       // 500 - 470 = 30, so the countdown is shown and the frame task runs it.
       _m_lCountdownTime = WCGGGUIAddSceneTeamEditor.instance.countdownTime;
        if (_m_lCountdownTime - (long)Time.realtimeSinceStartup <= 0)
        {
            ALUGUICommon.setGameObjDisable(wnd.goCountdownTime);
            _m_bIsStop = true;
        }
        else
        {
            ALUGUICommon.setGameObjEnable(wnd.goCountdownTime, true);
            _m_bIsStop = false;
        }

        if (wnd.monoRuleButton != null)
        {
            // The rule button queues a rule node built from the mono's title and content keys.
            ALUGUICommon.combineBtnClick(wnd.monoRuleButton.btnRule, go =>
            {
                WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIAddQueueRuleNode(wnd.monoRuleButton.title_key, wnd.monoRuleButton.contetn_key));
            });
        }
        // Initial prompt; _updateSelectTips replaces it whenever the lineup changes.
        ALUGUICommon.setLabelTxt(wnd.txtSelectTips, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*recommendConditionLev1"));
        // Paired with the unhook and unregister in _onDiscard, not with show and hide, so these
        // stay active while the window is hidden.
        WCGSingleton<WCGCardSkinMgr>.instance.AcSkinStateChg += _skinStateChg;
        //注册卡牌状态变更
        WinMsg.RegisterMsg(WinMsgType.CARD_ATLAS_STATE_CHANGE, _onCardStateChged);
    }

    /// <summary>
    /// Passes a skin change on to both team grids and every non-null race grid, so any shown card
    /// with that skin can redraw.
    /// </summary>
    private void _skinStateChg(WCGCardSkinInfo _cardSkinInfo)
    {
        if (_m_wTeamArmsSubWnd != null)
        {
            _m_wTeamArmsSubWnd.refreshSkinInfo(_cardSkinInfo);
        }
        if (_m_wTeamHeroSubWnd != null)
        {
            _m_wTeamHeroSubWnd.refreshSkinInfo(_cardSkinInfo);
        }

        if (_m_lRaceArmsGridList != null)
        {
            WCGGGUIWndRaceArmsGrid _raceArmsGrid;
            for (int i = 0; i < _m_lRaceArmsGridList.Count; i++)
            {
                _raceArmsGrid = _m_lRaceArmsGridList[i];
                if (_raceArmsGrid == null)
                {
                    continue;
                }
                _raceArmsGrid.refreshSkinInfo(_cardSkinInfo);
            }
        }
    }
    #endregion

    /// <summary> 设置查看的种族id </summary>
    public void setViewRaceId(long _raceId)
    {
        // The id is only read by _onShowWnd, so it must be set before the window is shown; hide
        // and reset both clear it.
        if (_m_lViewRaceId == _raceId)
            return;
        _m_lViewRaceId = _raceId;
    }

    /// <summary>  设置缓存种族队伍 </summary>
    private void setCacheTeam()
    {
        // With no race selected, only the prompt and grid gating are refreshed.
        if (_m_wSelectRaceItem == null)
        {
            _updateSelectTips();
            return;
        }
        // Looks up the saved team for the current config id and the selected race.
        _m_raceCacheTeamInfo = WCGSingleton<LANRARIABattleTeamSetting>.instance.getTeamBattleInfo(WCGGGUIAddSceneTeamEditor.instance.TeamConfigRef.id, _m_wSelectRaceItem.RaceID);
        // If there is no saved team or it has no chosen cards, the lineup cleared by setSelectRace
        // stays empty.
        if (_m_raceCacheTeamInfo == null || !_m_raceCacheTeamInfo.hasSelectCard)
        {
            _updateSelectTips();
            return;
        }
        // Each race grid gets the saved team; these grids are the ones wired to
        // setCacheActorSelect in _onWndInitDone.
        if (_m_lRaceArmsGridList != null)
        {
            WCGGGUIWndRaceArmsGrid pArmsSubWnd = null;
            for (int i = 0; i < _m_lRaceArmsGridList.Count; i++)
            {
                pArmsSubWnd = _m_lRaceArmsGridList[i];
                if (pArmsSubWnd != null)
                    pArmsSubWnd.setCacheTeam(_m_raceCacheTeamInfo);
            }
        }
        // The house slot is filled only when the editor's team data allows houses. It shows the
        // race's default house id with a count of 1 and that actor's skin.
        if ((_m_wHouseSubWnd != null) && (WCGGGUIAddSceneTeamEditor.instance.teamInfoData != null) && (WCGGGUIAddSceneTeamEditor.instance.teamInfoData.CanUseHouse))
        {
            if (_m_raceCacheTeamInfo.RaceObj != null)
                _m_wHouseSubWnd.setCardInfo(new WCGCardInfo(_m_raceCacheTeamInfo.RaceObj.race_default_house_id, 1), WCGSingleton<WCGCardSkinMgr>.instance.getSkinRefByActor(_m_raceCacheTeamInfo.RaceObj.race_default_house_id), false);
        }
        _updateSelectTips();
    }

    /// <summary>
    /// Heroes are checked against the hero team grid and all other actors against the unit grid.
    /// The result is false for a null ref or a grid that was not built.
    /// </summary>
    public bool isArmsSelected(WCGActorRefObj _actorRef)
    {
        if (_actorRef == null)
            return false;

        WCGGGUIWndTeamUnitGrid _armsGridWnd = null;
        if (_actorRef.actor_type == EWCGActorType.HERO)
        {
            _armsGridWnd = _m_wTeamHeroSubWnd;
        }
        else
        {
            _armsGridWnd = _m_wTeamArmsSubWnd;
        }
        if (_armsGridWnd != null)
        {
            return _armsGridWnd.isActorSelected(_actorRef.id);
        }
        return false;
    }
    /// <summary> 获取选中的兵种 </summary>
    public int getSelectArmsCount(int _armsLev)
    {
        // Returns 0 when the unit grid was not built, so the level gates then treat every level as
        // empty.
        if (_m_wTeamArmsSubWnd != null)
        {
            return _m_wTeamArmsSubWnd.getSelectArmsCount(_armsLev);
        }
        return 0;
    }

    /// <summary> 选择种族 </summary>
    public void setSelectRace(long _raceId)
    {
        _setSelectRace(_raceId);
    }

    /// <summary>
    /// Linear scan that selects the first tab whose window race id matches; with no match nothing
    /// changes.
    /// </summary>
    private void _setSelectRace(long _raceId)
    {
        WCGGGUIWndCommonRaceTabItem pRaceTabItem = null;
        for (int i = 0; i < _m_lRaceTabList.Count; i++)
        {
            pRaceTabItem = _m_lRaceTabList[i];
            if (pRaceTabItem == null)
                continue;
            if (_raceId == pRaceTabItem.wnd.raceId)
            {
                setSelectRace(pRaceTabItem);
                return;
            }
        }
    }
    /// <summary>
    /// Re-selecting the current tab returns early, so clicking the active race does not wipe the
    /// lineup.
    /// </summary>
    private void setSelectRace(WCGGGUIWndCommonRaceTabItem _tabItem)
    {
        if (_tabItem == null)
            return;
        if (_m_wSelectRaceItem == _tabItem)
        {
            return;
        }
        if (_m_wSelectRaceItem != null)
        {
            _m_wSelectRaceItem.setSelected(false);
        }
        _m_wSelectRaceItem = _tabItem;
        if (_m_wSelectRaceItem != null)
        {
            _m_wSelectRaceItem.setSelected(true);

            // The previous race's picks are cleared before the grids are refilled and the saved
            // team is loaded, so units from two races never mix.
            clearSelectedActor();

            // Cards that cannot be used are listed when no view tab is selected or when the ALL
            // tab is selected; OWNED gives false.
            _refreshRaceArmsGridList(_m_wSelectRaceItem.wnd.raceId, _m_wSelectViewTabItem == null ? true : _m_wSelectViewTabItem.tabType == EWCGCardViewTab.ALL);

            if ((_m_wHouseSubWnd != null) && (WCGGGUIAddSceneTeamEditor.instance.teamInfoData != null) && (WCGGGUIAddSceneTeamEditor.instance.teamInfoData.CanUseHouse))
            {
                WCGRaceRefObj _raceObj = WCGSingleton<WCGRefCoreMgr>.instance.raceMap.getRef(_m_wSelectRaceItem.wnd.raceId);
                if (_raceObj != null)
                    _m_wHouseSubWnd.setCardInfo(new WCGCardInfo(_raceObj.race_default_house_id, 1), WCGSingleton<WCGCardSkinMgr>.instance.getSkinRefByActor(_raceObj.race_default_house_id), false);
            }
            // Loads this race's saved team after the house default was set, so a saved team can
            // replace the house card.
            setCacheTeam();
            _showUnlockCardNum();
        }
    }

    /// <summary>
    /// Needs at least four grids. Indices 0, 1 and 2 get levels 1, 2 and 3 and index 3 gets the
    /// hero list (flag true, level 0). Both callers pass the selected race's id, so the parameter
    /// and _m_wSelectRaceItem agree.
    /// </summary>
    private void _refreshRaceArmsGridList(long _raceId, bool _isShowCanNotUseCard)
    {
        if ((_m_lRaceArmsGridList != null) && (_m_lRaceArmsGridList.Count > 3))
        {
            if (_m_lRaceArmsGridList[0] != null)
                _m_lRaceArmsGridList[0].setItemsList(_raceId, false, 1, _isShowCanNotUseCard);
            if (_m_lRaceArmsGridList[1] != null)
                _m_lRaceArmsGridList[1].setItemsList(_m_wSelectRaceItem.wnd.raceId, false, 2, _isShowCanNotUseCard);
            if (_m_lRaceArmsGridList[2] != null)
                _m_lRaceArmsGridList[2].setItemsList(_m_wSelectRaceItem.wnd.raceId, false, 3, _isShowCanNotUseCard);
            if (_m_lRaceArmsGridList[3] != null)
                _m_lRaceArmsGridList[3].setItemsList(_m_wSelectRaceItem.wnd.raceId, true, 0, _isShowCanNotUseCard);
        }
    }

    /// <summary> 显示解锁卡牌数量 </summary>
    private void _showUnlockCardNum()
    {
        if (_m_wSelectRaceItem == null)
            return;

        // Unlocked and total counts both fall back to 0 when the race has no card info. Example: 5
        // unlocked of 12 formats the unlock key with 5 and 12.
        WCGRaceCardInfo _raceCarInfo = WCGSingleton<WCGCardInfoMgr>.instance.getRaceCard(_m_wSelectRaceItem.wnd.raceId);
        int unlockNum = _raceCarInfo != null ? _raceCarInfo.unlockCardCount : 0;
        int totalNum = _raceCarInfo != null ? _raceCarInfo.cardListCount : 0;
        ALUGUICommon.setLabelTxt(wnd.txtUnlockCardNum, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*unlock_card_num", unlockNum, totalNum));
    }

    /// <summary>
    /// The silent version of setActorSelect, used when a saved team is restored. It skips the
    /// usable check, the level gate, the full-lineup tip and the prompt refresh, but still routes
    /// heroes to grid 3 and units of level n to grid n-1.
    /// </summary>
    public void setCacheActorSelect(WCGCardInfo _cardInfo)
    {
        if (_cardInfo == null)
            return;
        if ((_m_lRaceArmsGridList == null) || (_m_lRaceArmsGridList.Count < 4))
            return;
        WCGGGUIWndTeamUnitGrid _specItem = null;
        WCGGGUIWndRaceArmsGrid _selectArmsGrid = null;
        bool _isFull = false;
        int _actorMaxCount = 0;
        int _actorSelectCount = 0;
        if (_cardInfo.actorRef.actor_type == EWCGActorType.HERO)
        {
            _specItem = _m_wTeamHeroSubWnd;
            _selectArmsGrid = _m_lRaceArmsGridList[3];
            _actorMaxCount = WCGGGUIAddSceneTeamEditor.instance.TeamConfigRef.max_hero_count;
        }
        else if (_cardInfo.actorRef.recommend_condition > 0 && _cardInfo.actorRef.recommend_condition < 4)
        {//目前兵种等级只能是[1-3]
            _specItem = _m_wTeamArmsSubWnd;
            _selectArmsGrid = _m_lRaceArmsGridList[_cardInfo.actorRef.recommend_condition - 1];
            _actorMaxCount = WCGGGUIAddSceneTeamEditor.instance.TeamConfigRef.max_army_count;
        }
        _actorSelectCount = _specItem.getSelectCount();
        // Full means the count equals the cap. Example: with max_army_count 6 and 6 units chosen,
        // the card is dropped without a message.
        _isFull = (_actorSelectCount == _actorMaxCount) ? true : false;
        if (_isFull)//阵容的卡牌位置满的,不添加
        {
            return;
        }
        bool _joinRet = false;
        if (_selectArmsGrid != null)
        {
            // The team grid gets the card only after the race grid accepts it, which keeps both
            // grids in step.
            _joinRet = _selectArmsGrid.joinLineupActor(_cardInfo);
        }
        if (_specItem != null && _joinRet)
        {
            _specItem.addActor(_cardInfo);
        }
    }

    /// <summary> 根据兵种等级计算是职否应该选中 </summary>
    public bool isSelectArms(int _armsLev)
    {
        // Level 1 is always allowed. Level 2 needs at least one level-1 unit, and level 3 needs
        // level 1 and then level 2, each checked in that order with a tip on failure. Example:
        // level 3 asked with two level-1 units and no level-2 unit shows the level-2 tip and
        // returns false.
        if (_armsLev == 1)
            return true;
        if (getSelectArmsCount(1) == 0)
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*recommendConditionLev1"));
            return false;
        }
        if (_armsLev == 3 && getSelectArmsCount(2) == 0)
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*recommendConditionLev2"));
            return false;
        }
        return true;
    }
    /// <summary>
    /// Handles a pick or an unpick from a race grid. An unpick goes to resumeActorSelect. A pick
    /// must pass, in order, the grid count check, the card manager's usable check, the level gate
    /// for units only, and the capacity check, before joining the race grid and then the team grid.
    /// </summary>
    public void setActorSelect(WCGCardInfo _cardInfo, bool _isSelect)
    {
        if ((_cardInfo == null) || (_cardInfo.actorRef == null) || (_cardInfo.actorLevel == null))
            return;
        if (!_isSelect)
        {
            resumeActorSelect(_cardInfo);
            return;
        }
        if ((_m_lRaceArmsGridList == null) || (_m_lRaceArmsGridList.Count < 4))
            return;
        if (!WCGSingleton<WCGCardInfoMgr>.instance.isCardCanUse(_cardInfo.cardId))
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*card_has_no_use_num"));
            return;
        }
        WCGGGUIWndTeamUnitGrid _specItem = null;
        WCGGGUIWndRaceArmsGrid _selectArmsGrid = null;
        bool _isFull = false;
        int _actorMaxCount = 0;
        int _actorSelectCount = 0;
        // Hero picks skip the level gate and are capped by max_hero_count.
        if (_cardInfo.actorRef.actor_type == EWCGActorType.HERO)
        {
            _specItem = _m_wTeamHeroSubWnd;
            _selectArmsGrid = _m_lRaceArmsGridList[3];
            _actorMaxCount = WCGGGUIAddSceneTeamEditor.instance.TeamConfigRef.max_hero_count;
        }
        else if (_cardInfo.actorRef.recommend_condition > 0 && _cardInfo.actorRef.recommend_condition < 4)
        {//目前兵种等级只能是[1-3]
            if (!isSelectArms(_cardInfo.actorRef.recommend_condition))
            {
                return;
            }
            _specItem = _m_wTeamArmsSubWnd;
            _selectArmsGrid = _m_lRaceArmsGridList[_cardInfo.actorRef.recommend_condition - 1];
            _actorMaxCount = WCGGGUIAddSceneTeamEditor.instance.TeamConfigRef.max_army_count;
        }
        _actorSelectCount = _specItem.getSelectCount();
        _isFull = (_actorSelectCount == _actorMaxCount) ? true : false;
        if (_isFull)//阵容的卡牌位置满的,不添加
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*ActorSelectIsFull"));
            return;
        }
        bool _joinRet = false;
        if (_selectArmsGrid != null)
        {
            _joinRet = _selectArmsGrid.joinLineupActor(_cardInfo);
        }
        if (_specItem != null && _joinRet)
        {
            _specItem.addActor(_cardInfo);
        }
        // The prompt and grid gating are refreshed even when the join was refused.
        _updateSelectTips();
    }

    /// <summary>
    /// Hit-test callback from the unit team grid. It returns true when the screen point lies inside
    /// the race grid that holds this actor's type or level, and false when the sub window has no
    /// actor or no such grid exists.
    /// </summary>
    private bool _setSubItemState(WCGGGUIWndCommonActorSubWnd _subWnd, Vector2 _pos)
    {
        if (_subWnd == null || _subWnd.ActorRef == null)
        {
            return false;
        }
        WCGGGUIWndRaceArmsGrid _raceArmsLev1SubWnd = _getWCGGGUIWndRaceArmsGrid(_subWnd.ActorRef);
        if (_raceArmsLev1SubWnd == null)
        {
            return false;
        }
        return _cacluPosRef(_raceArmsLev1SubWnd, _pos);
    }
    private bool _cacluPosRef(WCGGGUIWndRaceArmsGrid _raceArmsLev1SubWnd, Vector2 _Vec)
    {
        if (_raceArmsLev1SubWnd == null || _raceArmsLev1SubWnd.wnd == null)
        {
            return false;
        }
        // Tests the point against the grid's RectTransform with the full canvas's world camera,
        // the camera that draws that UI.
        return RectTransformUtility.RectangleContainsScreenPoint(_raceArmsLev1SubWnd.wnd.GetComponent<RectTransform>(), _Vec, WCGSingleton<WCGGame>.instance.mainCamera.fullCanvas.worldCamera);
    }

    /// <summary>
    /// Removes a card from both grids. It is called on an unpick and by the team grids through
    /// onResumeActorSelect. The race grid is touched only when the card belongs to the selected
    /// race, and the team grid only after the race grid released it.
    /// </summary>
    public void resumeActorSelect(WCGCardInfo _cardInfo)
    {
        if ((_cardInfo == null) || (_cardInfo.actorRef == null))
            return;
        if ((_m_lRaceArmsGridList == null) || (_m_lRaceArmsGridList.Count < 4))
            return;
        WCGGGUIWndTeamUnitGrid _specItem = null;
        WCGGGUIWndRaceArmsGrid _selectArmsGrid = null;
        if (_cardInfo.actorRef.actor_type == EWCGActorType.HERO)
        {
            _specItem = _m_wTeamHeroSubWnd;
            _selectArmsGrid = _m_lRaceArmsGridList[3];
        }
        else if (_cardInfo.actorRef.recommend_condition > 0 && _cardInfo.actorRef.recommend_condition < 4)
        {//目前兵种等级只能是[1-3]
            _specItem = _m_wTeamArmsSubWnd;
            _selectArmsGrid = _m_lRaceArmsGridList[_cardInfo.actorRef.recommend_condition - 1];
        }
        bool _isLeaveLineup = false;
        if (_selectArmsGrid != null && _m_wSelectRaceItem != null && _cardInfo.actorRef.raceId == _m_wSelectRaceItem.wnd.raceId)
        {
            _isLeaveLineup = _selectArmsGrid.LeaveLineupActor(_cardInfo);
        }
        if (_specItem != null && _isLeaveLineup)
        {
            // If the team grid refuses the removal, the prompt is left as it was.
            if (!_specItem.removeActor(_cardInfo))
                return;
        }
        _updateSelectTips();
    }

    /// <summary>
    /// Picks the prompt for the lowest level that has no unit yet and gates grids 1 and 2 to match.
    /// Example: two level-1 units and no level-2 unit shows the level-2 prompt, enables grid 1 and
    /// disables grid 2. When all three levels have units, the prompt object is hidden.
    /// </summary>
    private void _updateSelectTips()
    {
        if (getSelectArmsCount(1) == 0)
        {
            ALUGUICommon.setLabelTxt(wnd.txtSelectTips, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*recommendConditionLev1"));
            if ((_m_lRaceArmsGridList != null) && (_m_lRaceArmsGridList.Count > 3))
            {
                _m_lRaceArmsGridList[1].setGridItemDisable(true);
                _m_lRaceArmsGridList[2].setGridItemDisable(true);
            }
        }
        else if (getSelectArmsCount(2) == 0)
        {
            ALUGUICommon.setLabelTxt(wnd.txtSelectTips, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*recommendConditionLev2"));
            if ((_m_lRaceArmsGridList != null) && (_m_lRaceArmsGridList.Count > 3))
            {
                _m_lRaceArmsGridList[1].setGridItemDisable(false);
                _m_lRaceArmsGridList[2].setGridItemDisable(true);
            }
        }
        else if (getSelectArmsCount(3) == 0)
        {
            ALUGUICommon.setLabelTxt(wnd.txtSelectTips, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*recommendConditionLev3"));
            if ((_m_lRaceArmsGridList != null) && (_m_lRaceArmsGridList.Count > 3))
            {
                _m_lRaceArmsGridList[1].setGridItemDisable(false);
                _m_lRaceArmsGridList[2].setGridItemDisable(false);
            }
        }
        else
        {
            ALUGUICommon.setGameObjEnable(wnd.txtSelectTips, false);
            if ((_m_lRaceArmsGridList != null) && (_m_lRaceArmsGridList.Count > 3))
            {
                _m_lRaceArmsGridList[1].setGridItemDisable(false);
                _m_lRaceArmsGridList[2].setGridItemDisable(false);
            }
        }
    }

    #region UI回调事件
    /// <summary>
    /// 点击种族按钮
    /// </summary>
    protected void _onClickRace(WCGGGUIWndCommonRaceTabItem _tabItem)
    {
        if (_tabItem == null)
        {
            return;
        }
        setSelectRace(_tabItem);
    }
    /// <summary> 点击选择视图页签 </summary>
    public void _setSelectViewTab(EWCGCardViewTab _viewType)
    {
        if (_m_lViewTabList == null)
            return;
        WCGGGUIWndCardViewTab pCardViewTab = null;
        for (int i = 0; i < _m_lViewTabList.Count; i++)
        {
            pCardViewTab = _m_lViewTabList[i];
            if (pCardViewTab == null)
                continue;
            if (_viewType == pCardViewTab.tabType)
            {
                _setSelectViewTab(pCardViewTab);
                return;
            }
        }
    }
    /// <summary> 点击选择视图页签 </summary>
    protected void _setSelectViewTab(WCGGGUIWndCardViewTab _tabItem)
    {
        if (_tabItem == null || _m_wSelectViewTabItem == _tabItem)
            return;
        if (_m_wSelectViewTabItem != null)
        {
            _m_wSelectViewTabItem.setSelected(false);
        }
        _m_wSelectViewTabItem = _tabItem;
        if (_m_wSelectViewTabItem != null)
        {
            _m_wSelectViewTabItem.setSelected(true);
            if ((_m_wSelectRaceItem != null) && (_m_wSelectRaceItem.wnd != null))
                _refreshRaceArmsGridList(_m_wSelectRaceItem.wnd.raceId, _m_wSelectViewTabItem.tabType == EWCGCardViewTab.ALL);
        }
    }

    /// <summary> 刷新队伍阵容 </summary>
    public LANRARIABattleTeamInfo refreshTeamIds()
    {
        if (_m_wSelectRaceItem == null)
        {
            return null;
        }
        if (_m_btCurrentTeamInfo == null)
        {
            _m_btCurrentTeamInfo = new LANRARIABattleTeamInfo();
        }
        _m_btCurrentTeamInfo.setRaceId(_m_wSelectRaceItem.wnd.raceId);
        _m_btCurrentTeamInfo.setTeamConfigID(WCGGGUIAddSceneTeamEditor.instance.TeamConfigRef.id);
        List<WCGSimpleActorInfo> actorlist;
        // Empty slots or slots without an actor become null and are removed next. Example: six
        // slots with two empty give four entries of id and card level.
        actorlist = _m_wTeamArmsSubWnd.actorList.ConvertAll(x => { if(x == null || x.ActorRef == null){return null;} else{return new WCGSimpleActorInfo()
        {
            actorID = x.ActorRef.id,
            actorLevel = x.CardInfo.cardLevel,
        };}});
        actorlist.RemoveAll(x => { return x == null; });
        _m_btCurrentTeamInfo.setActorIds(actorlist);

        actorlist = _m_wTeamHeroSubWnd.actorList.ConvertAll(x => { if (x == null || x.ActorRef == null) { return null; } else { return new WCGSimpleActorInfo()
        {
            actorID = x.ActorRef.id,
            actorLevel = x.CardInfo.cardLevel,
        }; } });
        actorlist.RemoveAll(x => { return x == null; });
        _m_btCurrentTeamInfo.setHeroIds(actorlist);
        return _m_btCurrentTeamInfo;
    }

    /// <summary>
    /// Resolves the card id to its actor, finds the race grid for that actor's type or level and
    /// asks it for the card's rect. Every failure returns false with an empty Rect, because the out
    /// parameter must be assigned.
    /// </summary>
    public bool getUIRectWithActorID(long _cardId, out Rect _rect)
    {
        WCGGGUIWndRaceArmsGrid _grid = _getWCGGGUIWndRaceArmsGrid(_cardId);
        if (_grid != null)
        {
            if (_grid.getUIRectWithActorID(_cardId, out _rect))
            {
                return true;
            }
        }
        _rect = new Rect();
        return false;
    }

    /// <summary> 返回按钮点击回调 </summary>
    private void _onClickReturnBtn(GameObject _go)
    {
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
    }

    /// <summary> 出战按钮点击回调 </summary>
    private void _onClickDoneBtn(GameObject _go)
    {
        if (getSelectArmsCount(3) > 0 && getSelectArmsCount(2) == 0)
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*selectarmsraceunitlev2"));
            return;
        }
        if (getSelectArmsCount(2) > 0 && getSelectArmsCount(1) == 0)
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*selectarmsraceunitlev1"));
            return;
        }
        // Validation below reads _m_btCurrentTeamInfo, so it must be rebuilt from the grids first;
        // a race is always selected once the window is shown.
        refreshTeamIds();
        if(_m_btCurrentTeamInfo.IsHasInvalidCard())
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*has_invalid_card"));
            return;
        }
        if (_m_btCurrentTeamInfo.ActorIds.Count == 0)
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*selectarmsraceunit"));
            return;
        }
        if ((_m_btCurrentTeamInfo.HeroIds.Count == 0) && WCGGGUIAddSceneTeamEditor.instance.TeamConfigRef.max_hero_count > 0)
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*selectherounit"));
            return;
        }
        if (_m_btCurrentTeamInfo.ActorIds.Count < WCGGGUIAddSceneTeamEditor.instance.TeamConfigRef.max_army_count
            || _m_btCurrentTeamInfo.HeroIds.Count < WCGGGUIAddSceneTeamEditor.instance.TeamConfigRef.max_hero_count)
        {
            // Cancel has no action, so the lineup is kept for more editing. OK saves the lineup
            // and then hands it to the editor's done action.
            WCGPMesMgr.instance.showTwoBtnMes(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*currentlineupisnotfullintobattle")
                                ,WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*cancel"), null
                                , WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*ok"),
                                () => {
                                    _cacheBattleTeam();
                                    if (WCGGGUIAddSceneTeamEditor.instance.onDoneAction != null)
                                        WCGGGUIAddSceneTeamEditor.instance.onDoneAction(_m_btCurrentTeamInfo);
                                });
        }
        else
        {
            _cacheBattleTeam();
            if (WCGGGUIAddSceneTeamEditor.instance.onDoneAction != null)
                WCGGGUIAddSceneTeamEditor.instance.onDoneAction(_m_btCurrentTeamInfo);
        }
    }

    /// <summary> 锁定种族按钮点击回调 </summary>
    private void _onClickLockRaceTipBtn(GameObject _go)
    {
        // The locked race button only shows a text tip.
        WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*Coming_soon"));
    }
    #endregion

    #region 方法
    /// <summary> 缓存当前阵容 </summary>
    private void _cacheBattleTeam()
    {
        // Saves only when both team grids and a race exist. It writes whatever refreshTeamIds last
        // placed in _m_btCurrentTeamInfo, so each caller refreshes first.
        if ((_m_wTeamArmsSubWnd == null) || (_m_wTeamHeroSubWnd == null) || (_m_wSelectRaceItem == null))
            return;
        WCGSingleton<LANRARIABattleTeamSetting>.instance.saveBattleTeam(_m_btCurrentTeamInfo);
    }

    /// <summary> 清楚选中 </summary>
    private void clearSelectedActor()
    {
        // Empties both team grids, clears the house slot and resets the level tracking of both
        // grids; setSelectRace calls it before loading a new race.
        if (_m_wTeamArmsSubWnd != null)
            _m_wTeamArmsSubWnd.resumeAllSelect();
        if (_m_wTeamHeroSubWnd != null)
            _m_wTeamHeroSubWnd.resumeAllSelect();
        if (_m_wHouseSubWnd != null)
            _m_wHouseSubWnd.setCardInfo(null, null, false);
        if (_m_wTeamHeroSubWnd != null)
            _m_wTeamHeroSubWnd.resetArmsLev();
        if (_m_wTeamArmsSubWnd != null)
            _m_wTeamArmsSubWnd.resetArmsLev();
    }

    /// <summary>
    /// A long press on an actor slot queues a card info node for that card; empty slots are
    /// ignored.
    /// </summary>
    protected void _onLongPressActor(WCGGGUIWndCommonActorSubWnd _actorWnd)
    {
        if (_actorWnd == null || _actorWnd.ActorRef == null)
        {
            return;
        }
        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIAddQueueCardInfoByWndTeamNode(_actorWnd.CardInfo));
    }
    /// <summary>
    /// Maps a card id to its actor ref through the actor map and reuses the ref-based lookup.
    /// </summary>
    private WCGGGUIWndRaceArmsGrid _getWCGGGUIWndRaceArmsGrid(long _cardId)
    {
        return _getWCGGGUIWndRaceArmsGrid(WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(_cardId));
    }
    /// <summary>
    /// Heroes map to the first grid flagged IsHero; other actors map to the first grid whose
    /// RecommendCondition equals the actor's level. Null is returned for a null ref or when no grid
    /// matches.
    /// </summary>
    private WCGGGUIWndRaceArmsGrid _getWCGGGUIWndRaceArmsGrid(WCGActorRefObj _refObj)
    {
        if (_refObj == null)
        {
            return null;
        }
        WCGGGUIWndRaceArmsGrid tmpGrid = null;
        if (_refObj.actor_type == EWCGActorType.HERO)
        {
            for (int i = 0; i < _m_lRaceArmsGridList.Count; i++)
            {
                tmpGrid = _m_lRaceArmsGridList[i];
                if (tmpGrid == null)
                {
                    continue;
                }
                if (tmpGrid.IsHero)
                {
                    return tmpGrid;
                }
            }
        }
        else
        {
            for (int i = 0; i < _m_lRaceArmsGridList.Count; i++)
            {
                tmpGrid = _m_lRaceArmsGridList[i];
                if (tmpGrid == null)
                {
                    continue;
                }
                if (tmpGrid.RecommendCondition == _refObj.recommend_condition)
                {
                    return tmpGrid;
                }
            }
        }
        return null;
    }
    /// <summary>
    /// Tells the race grid that shows this actor's type or level to refresh that card.
    /// </summary>
    private void _onCardUpdate(WCGActorRefObj refObj)
    {
        if(refObj == null)
        {
            return;
        }
        WCGGGUIWndRaceArmsGrid _grid = _getWCGGGUIWndRaceArmsGrid(refObj);
        if (_grid != null)
        {
            _grid.onCardUpdate(refObj.id);
        }
    }
    /// <summary> 卡牌碎片变更 </summary>
    private void _onCardChipChg(params object[] objs)
    {
        WCGActorRefObj _refObj = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef((long)objs[2]);
        if (_refObj == null)
        {
            return;
        }
        _onCardUpdate(_refObj);
    }
    /// <summary> 刷新卡牌 </summary>
    private void _onCardUnlock(params object[] objs)
    {
        WCGActorRefObj _refObj = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef((long)objs[0]);
        if (_refObj == null)
        {
            return;
        }
        _onCardUpdate(_refObj);
    }
    /// <summary> 卡牌状态变更 </summary>
    private void _onCardStateChged(params object[] objs)
    {
        WCGCardInfo _cardInfo = (WCGCardInfo)objs[0];
        if (_cardInfo == null)
            return;
        _onCardUpdate(_cardInfo.actorRef);
    }

    /// <summary>
    /// Saves and hands off the current lineup through the same path as the done button but runs
    /// none of its checks.
    /// </summary>
    public void onSetTeamDone()
    {
        refreshTeamIds();
        _cacheBattleTeam();
        if (WCGGGUIAddSceneTeamEditor.instance.onDoneAction != null)
            WCGGGUIAddSceneTeamEditor.instance.onDoneAction(_m_btCurrentTeamInfo);
    }

    private void _discardUpdateTask()
    {
        // Safe to call when no task is running; the field is always cleared afterwards.
        if (_m_ftFrameTask != null)
            _m_ftFrameTask.discard();
        _m_ftFrameTask = null;
    }
    private void _initUpdateTask()
    {
        _discardUpdateTask();
        _m_ftFrameTask = WCGMonoTaskFrameCall.makeFrameTask(_onTimerUpdate);
    }
    /// <summary>
    /// Runs each frame while the countdown is active and computes the whole seconds left. At zero
    /// or below it rolls the UI back as Escape would; otherwise the label is rewritten only when
    /// the second changes. Example: a deadline of 500 and a clock of 489.3 give 11, and the label
    /// stays at 11 until the clock passes 490.
    /// </summary>
    private void _onTimerUpdate()
    {
        if (_m_bIsStop)
            return;
        _m_lCurTime = _m_lCountdownTime - (long)Time.realtimeSinceStartup;
        if (_m_lCurTime <= 0)
        {
            WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
        }
        else if (_m_lLastTime != _m_lCurTime)
        {
            _m_lLastTime = _m_lCurTime;
            ALUGUICommon.setLabelTxt(wnd.txtCountdownTime, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*left_time_second", _m_lCurTime));
        }
    }
    #endregion

    #region public class
    /// <summary> 视图页签 </summary>
    public class WCGGGUIWndCardViewTab : _ATWCGGGUIWndToggleItem<WCGGGUIMonoCommonToggle>
    {
        /// <summary> 视图类型 </summary>
        private EWCGCardViewTab _m_eTabType;
        /// <summary>
        /// Wired to the tab overload of _setSelectViewTab in _onWndInitDone.
        /// </summary>
        public Action<WCGGGUIWndCardViewTab> clickSelectDelegate;
        /// <summary>
        /// Holds the view type this toggle stands for; the window matches tabs by it.
        /// </summary>
        public WCGGGUIWndCardViewTab(WCGGGUIMonoCommonToggle _wnd, EWCGCardViewTab _tabType) : base(_wnd) { _m_eTabType = _tabType; }
        public EWCGCardViewTab tabType { get { return _m_eTabType; } }

        /// <summary>
        /// A click only reports this tab through the delegate; marking it selected is left to the
        /// window.
        /// </summary>
        protected override void _onClickSelectButton(GameObject _go)
        {
            if (clickSelectDelegate != null)
                clickSelectDelegate(this);
        }
    }
    #endregion
}
