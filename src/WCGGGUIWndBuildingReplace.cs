/*
 * Lets the player pick a building card to replace from a grid, filtered by tabs that each carry a
 * required main city level. Initialisation builds the race-arms grid and one tab per valid entry
 * in the view's tab list. Each tab's click is wired back into tab selection, and the grid's actor
 * selection is wired into the battle bar's replaceBuilding. Showing the window selects the tab
 * whose condition equals the self team's current main city level, and selecting a tab reloads the
 * grid for the team's race and that tab's condition. Each tab keeps its own lock overlay in step
 * with the main city level through the team's value-change event.
 */
using UnityEngine;
using GarvaFen;
using System;
using System.Collections.Generic;

#region View

public class WCGGGUIWndBuildingReplace : _AWCGGGUIBasicWnd<WCGGGUIMonoBuildingReplace>
{
    /// <summary>
    /// One selectable tab: it holds a fixed level requirement, shows a lock overlay while the self
    /// team's main city level is below it, and reports clicks through clickSelectDelegate.
    /// </summary>
    public class WCGGGUICardConditionTab: _ATWCGGGUIWndToggleItem<WCGGGUIMonoCardConditionTab>
    {
        private int _m_iRecommendCondition;
        private WCGGGUIWndCommonLock _m_wLockWnd;
        private WCGBattleTeam _m_btCurBattleTeam;

        /// <summary>
        /// Receives the clicked tab itself, so the owner can select it without looking it up by
        /// condition.
        /// </summary>
        public Action<WCGGGUIWndBuildingReplace.WCGGGUICardConditionTab> clickSelectDelegate;

        public WCGGGUICardConditionTab(WCGGGUIMonoCardConditionTab _wnd,int _recommendCondition):base(_wnd)
        {
            _m_iRecommendCondition = _recommendCondition;
        }

        public int recommendCondition
        {
            get
            {
                return _m_iRecommendCondition;
            }
        }

        override protected void _onShowWnd()
        { 

        }

        override protected void _onHideWnd()
        {

        }

        override protected void _onReset()
        {
            base._onReset();
            if (_m_wLockWnd != null)
            {
                _m_wLockWnd.resetWnd();
            }
        }

        override protected void _onDiscard()
        {
            base._onDiscard();
            if (_m_wLockWnd != null)
            {
                _m_wLockWnd.discard();
            }
            _m_wLockWnd = null;

            // Unsubscribing here stops the team's event from calling refreshLockState on a
            // discarded tab.
            if (_m_btCurBattleTeam != null)
            {
                _m_btCurBattleTeam.TeamValueTypeChg -= _onTeamValueTypeChg;
                _m_btCurBattleTeam = null;
            }
        }

        override protected void _onWndInitDone()
        {
            base._onWndInitDone();
            // The self team is captured once at init; refreshLockState dereferences it whenever a
            // lock overlay exists, so a tab with a lock view requires a team to be found here.
            _m_btCurBattleTeam = _AWCGGStageBattle.instance.BattleMgr.SelfTeam;
            if (_m_btCurBattleTeam != null)
            {
                _m_btCurBattleTeam.TeamValueTypeChg += _onTeamValueTypeChg;
            }

            if (wnd.monoLock != null)
            {
                _m_wLockWnd = new WCGGGUIWndCommonLock(wnd.monoLock);
            }
        }

        public void refreshLockState()
        {
            if (_m_wLockWnd == null)
                return;

            // Unlocked at or above the requirement: with a condition of 5, level 4 shows the lock
            // and level 5 hides it.
            if (_m_btCurBattleTeam.mainCityLvl >= _m_iRecommendCondition)
            {
                _m_wLockWnd.hideWnd();
            }
            else
            {
                _m_wLockWnd.showWnd();
            }
        }

        override protected void _onClickSelectButton(UnityEngine.GameObject _go)
        {
            if (clickSelectDelegate != null)
            {
                clickSelectDelegate(this);
            }
        }
         
        protected void _onTeamValueTypeChg(EWCGTeamValueType _teamValueType, long _chgValue)
        {
            // Other team value changes are ignored; only a main city level change can flip the
            // lock.
            if (_teamValueType == EWCGTeamValueType.MAIN_CITY_LV)
            {
                refreshLockState();
            } 
        }
    }


    /// <summary>
    /// Created eagerly; the instance getter recreates it only if this field has become null.
    /// </summary>
    static WCGGGUIWndBuildingReplace _g_instance = new WCGGGUIWndBuildingReplace();

    private List<WCGGGUICardConditionTab> _m_wConditionTabList;
    private WCGGGUICardConditionTab _m_wSelectViewTabItem;

    private WCGGGUIWndRaceArmsReplaceGrid _m_wRaceArmsSubWnd;

    private WCGBattleTeam _m_btTeam;

    /// <summary>
    /// The protected constructor keeps creation inside this class; the window lives on the ADDITION
    /// UI layer.
    /// </summary>
    protected WCGGGUIWndBuildingReplace() : base(GarvaFen.EALUIWndLayer.ADDITION)
    {
    }

    static public WCGGGUIWndBuildingReplace instance
    {
        get
        {
            if (_g_instance == null)
                _g_instance = new WCGGGUIWndBuildingReplace();

            return _g_instance;
        }
    }

    override protected string _monoAssetPath
    {
        get
        {
            return WCGGGUIMonoBuildingReplace.assetPath;
        }
    }

    override protected string _monoObjName
    {
        get
        {
            return WCGGGUIMonoBuildingReplace.objName;
        }
    }

    override protected ALResourceCore _resourceCore
    {
        get
        {
            return WCGGameResCore.instance;
        }
    }

    override protected void _onShowWnd()
    {
        if (null == wnd)
            return;

        if (_m_wRaceArmsSubWnd != null)
        {
            _m_wRaceArmsSubWnd.showWnd();
        }


        // Auto-selects the tab whose condition equals the current main city level exactly; if no
        // tab matches, _getConditionTabWnd returns null and the current selection and grid are
        // left as they were.
        _setSelectViewTab(_AWCGGStageBattle.instance.BattleMgr.SelfTeam.mainCityLvl);   
    }

    override protected void _onHideWnd()
    {

    }

    override protected void _onReset()
    {
        if (_m_wRaceArmsSubWnd != null)
        {
            _m_wRaceArmsSubWnd.resetWnd();
        }

        // Tabs are reset and the list emptied, but the list object is kept for reuse by a later
        // init.
        if (_m_wConditionTabList != null)
        {
            WCGGGUICardConditionTab _tempItem = null;
            for (int i = 0; i < _m_wConditionTabList.Count; i++)
            {
                _tempItem = _m_wConditionTabList[i];
                if (_tempItem == null)
                {
                    continue;
                }

                _tempItem.resetWnd();
            }
            _m_wConditionTabList.Clear();
        }
    }

    override protected void _onDiscard()
    {
        if (_m_wRaceArmsSubWnd != null)
        {
            _m_wRaceArmsSubWnd.discard();
        }
        _m_wRaceArmsSubWnd = null;

        if (_m_wConditionTabList != null)
        {
            WCGGGUICardConditionTab _tempItem = null;
            for (int i = 0; i < _m_wConditionTabList.Count; i++)
            {
                _tempItem = _m_wConditionTabList[i];
                if (_tempItem == null)
                {
                    continue;
                }

                _tempItem.discard();
            }
            _m_wConditionTabList.Clear();
            _m_wConditionTabList = null;
        }
    }

    override protected void _onWndInitDone()
    {
        if (null == wnd)
            return;

        _m_btTeam = _AWCGGStageBattle.instance.BattleMgr.SelfTeam;

        if (wnd.monoRaceArmsGrid != null)
        {
            _m_wRaceArmsSubWnd = new WCGGGUIWndRaceArmsReplaceGrid(wnd.monoRaceArmsGrid);
            // Grid selections go straight to _onReplaceActorBuilding, which forwards them to the
            // battle bar.
            _m_wRaceArmsSubWnd.onSetActorSelect +=_onReplaceActorBuilding;
        }

        ALUGUICommon.combineBtnClick(wnd.btnClose, _onClickCloseBtn);

        if (_m_wConditionTabList == null)
        {
            _m_wConditionTabList = new List<WCGGGUICardConditionTab>();
        }
         
        if (wnd.viewTabList != null)
        {
            WCGGGUICardConditionTabMono _tempMonoTab = null;
            WCGGGUICardConditionTab _tabWnd = null;
            for (int i = 0; i < wnd.viewTabList.Count; i++)
            {
                _tempMonoTab = wnd.viewTabList[i];

                
                // Entries without a tab component are skipped, so the tab list can be shorter than
                // viewTabList and indexes between the two do not line up.
                if (_tempMonoTab == null || _tempMonoTab.monoTab == null) 
                {
                    continue;
                }

                _tabWnd = new WCGGGUICardConditionTab(_tempMonoTab.monoTab, _tempMonoTab.recommendCondition);
                _m_wConditionTabList.Add(_tabWnd);
                _tabWnd.showWnd();
                // Lock state is set right away from the current level; afterwards the tab's own
                // event subscription keeps it current.
                _tabWnd.refreshLockState();
                // The delegate binds to the tab overload of _setSelectViewTab, since that overload
                // matches Action<WCGGGUICardConditionTab>.
                _tabWnd.clickSelectDelegate += _setSelectViewTab;
            }
        }

       
    }

    private void _setSelectViewTab(int _recommendCondition)
    {
        if (_m_wConditionTabList == null)
            return;

        // Resolves a level to the first tab with that exact condition, then delegates; a null
        // result is ignored by the overload.
        _setSelectViewTab(_getConditionTabWnd(_recommendCondition));
    }

    private void _setSelectViewTab(WCGGGUICardConditionTab _tabItem)
    {
        if (_tabItem == null)
            return;

        // Reselecting the current tab returns early, so the grid is not reloaded on a repeated
        // click.
        if (_tabItem == null || _m_wSelectViewTabItem == _tabItem)
            return;

        // Only one tab is selected at a time: the old one is cleared before the new one is stored
        // and highlighted.
        if (_m_wSelectViewTabItem != null)
        {
            _m_wSelectViewTabItem.setSelected(false);
        }
        _m_wSelectViewTabItem = _tabItem;
        

        if (_m_wSelectViewTabItem != null)
        {
            _m_wSelectViewTabItem.setSelected(true);
            if (_m_wRaceArmsSubWnd != null)
            {
                // The grid is refilled from the team captured at init, using its race id and the
                // new tab's condition.
                _m_wRaceArmsSubWnd.setItemsList(_m_btTeam.RaceObj.raceId, _m_wSelectViewTabItem.recommendCondition, false);
            }
        }
    }

    private WCGGGUICardConditionTab _getConditionTabWnd(int _recommendCondition)
    {
        if (_m_wConditionTabList == null)
            return null;

        WCGGGUICardConditionTab _tempTab = null;
        // Linear scan returning the first match, so duplicate conditions resolve to the earliest
        // tab in list order.
        for (int i = 0; i < _m_wConditionTabList.Count; i++)
        {
            _tempTab = _m_wConditionTabList[i];
            if (_tempTab == null)
                continue;

            if (_tempTab.recommendCondition == _recommendCondition)
            {
                return _tempTab;
            }
        }
        return null;
    }

    public void _onReplaceActorBuilding(WCGActorRefObj _toCardRef, int _toCardLevel)
    {
        // A null card reference is ignored rather than passed to the battle bar.
        if (_toCardRef == null)
        {
            return;
        }
        WCGGGUIWndBattleBar.instance.replaceBuilding(_toCardRef, _toCardLevel);
    }

    void _onClickCloseBtn(GameObject _go)
    { 
        // Closing quits the building-replace addition scene instead of hiding this window
        // directly.
        _ATWCGBasicAdditionUIScene <WCGGGUIAddSceneBuildingReplace>.instance.quitScene();
    }
}
#endregion
