/*
 * Shows a player's usual race lineups for two modes, 1_VS_1 and 3_VS_3. Each mode has a row of
 * race tabs, an actor grid and a hero grid. After the prefab loads, _onWndInitDone wraps the
 * prefab's tabs and grids and subscribes to card skin changes, which go to every grid until
 * _onDiscard unsubscribes. showSelfInfo or showOtherInfo records whose data to read, picks each
 * mode's starting race from the player's stored parameter and selects that tab. Selecting a tab,
 * from these calls or from a click, highlights it and refills its mode's two grids from the team
 * info for the tab's team and race.
 */
using UnityEngine;
using System.Collections.Generic;
using GarvaFen;

public class WCGGGUIWndPlayerDetailsLineupBar : _ATALBasicLoadPrefabSubUIWnd<WCGGGUIMonoPlayerDetailsLineupBar>
{
    #region Member
    /// <summary>
    /// True while showing the local player; _resetGrid then reads team info from the battle team
    /// setting singleton instead of from _m_oOtherInfo.
    /// </summary>
    private bool                                                    _m_bIsShowSelf;
    /// <summary>
    /// Source of team info when _m_bIsShowSelf is false; showOtherInfo sets it and hiding clears
    /// it.
    /// </summary>
    private OtherPlayerInfo                                         _m_oOtherInfo;

    /// <summary>
    /// Tab currently highlighted in each mode; it is turned off before the next selection and used
    /// to ignore clicks on the tab already shown.
    /// </summary>
    private WCGGGUIWndPlayerDetailsRaceTab                          _m_wCurTab_1_VS_1;
    private WCGGGUIWndPlayerDetailsRaceTab                          _m_wCurTab_3_VS_3;

    /// <summary>
    /// Filled once in _onWndInitDone, one wrapper per prefab tab in prefab order, and searched by
    /// race id when a tab is selected.
    /// </summary>
    private List<WCGGGUIWndPlayerDetailsRaceTab>                    _m_lTabList_1_VS_1 = new List<WCGGGUIWndPlayerDetailsRaceTab>();
    private List<WCGGGUIWndPlayerDetailsRaceTab>                    _m_lTabList_3_VS_3 = new List<WCGGGUIWndPlayerDetailsRaceTab>();

    /// <summary>
    /// A grid wrapper stays null when the prefab lacks that grid, so every use is null-checked.
    /// </summary>
    private WCGGGUIWndTeamLineupGrid                                _m_wActorGrid_1_VS_1;
    private WCGGGUIWndTeamLineupGrid                                _m_wHeroGrid_1_VS_1;
    private WCGGGUIWndTeamLineupGrid                                _m_wActorGrid_3_VS_3;
    private WCGGGUIWndTeamLineupGrid                                _m_wHeroGrid_3_VS_3;

    /// <summary>
    /// Supplied by the constructor and returned through _monoAssetPath and _monoObjName, which the
    /// base class uses to load the prefab.
    /// </summary>
    private string                                                  _m_sAssetPath;
    private string                                                  _m_sObjNmae;
    #endregion

    #region Property
    protected override string _monoAssetPath
    {
        get { return _m_sAssetPath; }
    }
    protected override string _monoObjName
    {
        get { return _m_sObjNmae; }
    }
    protected override ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
    }
    protected override Texture _defaultReplaceTexture
    {
        get { return WCGGameCommonInfo.instance.obj.defaultTexture; }
    }
    protected override _AALUITextureCacheMgr _textureCacheMgr
    {
        get { return WCGGGUITextureCacheMgr.instance; }
    }
    #endregion

    #region Method
    public WCGGGUIWndPlayerDetailsLineupBar(string _assetPath, string _objName, Transform _parent)
        : base(_parent)
    {
        _m_sAssetPath                                               = _assetPath;
        _m_sObjNmae                                                 = _objName;
    }

    /// <summary>
    /// Releases the tab and grid wrappers and removes the skin-change handler added in
    /// _onWndInitDone, so the singleton no longer calls into a discarded bar.
    /// </summary>
    protected override void _onDiscard()
    {
        if (_m_lTabList_1_VS_1 != null)
        {
            for (int i = 0; i < _m_lTabList_1_VS_1.Count; ++i )
            {
                _m_lTabList_1_VS_1[i].discard();
            }
            _m_lTabList_1_VS_1.Clear();
        }
        
        if (_m_lTabList_3_VS_3 != null)
        {
            for (int i = 0; i < _m_lTabList_3_VS_3.Count; ++i)
            {
                _m_lTabList_3_VS_3[i].discard();
            }
            _m_lTabList_3_VS_3.Clear();
        }
        if (_m_wActorGrid_1_VS_1 != null)
        {
            _m_wActorGrid_1_VS_1.discard();
        }
        if (_m_wHeroGrid_1_VS_1 != null)
        {
            _m_wHeroGrid_1_VS_1.discard();
        }
        if (_m_wActorGrid_3_VS_3 != null)
        {
            _m_wActorGrid_3_VS_3.discard();
        }
        if (_m_wHeroGrid_3_VS_3 != null)
        {
            _m_wHeroGrid_3_VS_3.discard();
        }

        WCGSingleton<WCGCardSkinMgr>.instance.AcSkinStateChg -= _skinStateChg;
    }

    /// <summary>
    /// Clears the viewed player, so a later show call must set the source again.
    /// </summary>
    protected override void _onHideWnd()
    {
        _m_bIsShowSelf                                              = false;
        _m_oOtherInfo                                               = null;
    }
    protected override void _onReset() { }
    protected override void _onShowWnd() { }

    /// <summary>
    /// Both race ids are read from the local player info held by the player manager; the 1_VS_1 tab
    /// is then selected before the 3_VS_3 tab.
    /// </summary>
    public void showSelfInfo()
    {
        _m_bIsShowSelf                                              = true;
        long selfRaceID_3_VS_3                                      = _getUsuallyRaceId(EWCGPlayerParam.LATEST_SELECTED_RACE_3V3, WCGSingleton<WCGPlayerMgr>.instance.playerInfo);
        long selfRaceID_1_VS_1                                      = _getUsuallyRaceId(EWCGPlayerParam.LATEST_SELECTED_RACE_1V1, WCGSingleton<WCGPlayerMgr>.instance.playerInfo);
        _select_1_vs_1_Tab(selfRaceID_1_VS_1);
        _select_3_vs_3_Tab(selfRaceID_3_VS_3);
    }
    /// <summary>
    /// The flag and the info are stored before any tab is selected because _resetGrid reads them to
    /// decide where team info comes from.
    /// </summary>
    public void showOtherInfo(OtherPlayerInfo _otherInfo)
    {
        _m_bIsShowSelf                                              = false;
        _m_oOtherInfo                                               = _otherInfo;
        long selfRaceID_3_VS_3                                      = _getUsuallyRaceId(EWCGPlayerParam.LATEST_SELECTED_RACE_3V3, _otherInfo);
        long selfRaceID_1_VS_1                                      = _getUsuallyRaceId(EWCGPlayerParam.LATEST_SELECTED_RACE_1V1, _otherInfo);
        _select_1_vs_1_Tab(selfRaceID_1_VS_1);
        _select_3_vs_3_Tab(selfRaceID_3_VS_3);
    }

    /// <summary>
    /// Reads the stored race key for the given mode from the player info and looks it up in the
    /// race table. If no race entry is found it falls back to the prefab's defaulRaceID, so the
    /// result is an id a tab can carry.
    /// </summary>
    private long _getUsuallyRaceId(EWCGPlayerParam _teamConfigType, PlayerBaseInfo _baseInfo)
    {
        WCGRaceRefObj     raceRef                                   = WCGSingleton<WCGRefCoreMgr>.instance.raceMap.getRef(_baseInfo[_teamConfigType]);
        return raceRef != null ? raceRef.raceId : wnd.defaulRaceID;
    }

    /// <summary>
    /// Runs once the prefab's mono exists. Each prefab race tab is wrapped and its click is routed
    /// to the handler for its mode, each grid that exists is wrapped, and then the bar subscribes
    /// to skin changes.
    /// </summary>
    protected override void _onWndInitDone()
    {
        WCGGGUIWndPlayerDetailsRaceTab tabWrap                      = null;
        // 1v1
        if (wnd.raceTabList_1_VS_1 != null)
        {
            for (int i = 0; i < wnd.raceTabList_1_VS_1.Count; ++i)
            {
                tabWrap                                             = new WCGGGUIWndPlayerDetailsRaceTab(wnd.raceTabList_1_VS_1[i]);
                tabWrap.clickDelegate                               = _onRaceTabClick_1_VS_1;
                _m_lTabList_1_VS_1.Add(tabWrap);
            }
        }
        if (wnd.raceTabList_3_VS_3 != null)
        {
            for (int i = 0; i < wnd.raceTabList_3_VS_3.Count; ++i)
            {
                tabWrap                                             = new WCGGGUIWndPlayerDetailsRaceTab(wnd.raceTabList_3_VS_3[i]);
                tabWrap.clickDelegate                               = _onRaceTabClick_3_VS_3;
                _m_lTabList_3_VS_3.Add(tabWrap);
            }
        }

        // GridWrap
        if (wnd._m_wActorGrid_1_VS_1 != null)
        {
            _m_wActorGrid_1_VS_1                                    = new WCGGGUIWndTeamLineupGrid(wnd._m_wActorGrid_1_VS_1);
        }
        if (wnd._m_wHeroGrid_1_VS_1 != null)
        {
            _m_wHeroGrid_1_VS_1                                     = new WCGGGUIWndTeamLineupGrid(wnd._m_wHeroGrid_1_VS_1);
        }
        if (wnd._m_wActorGrid_3_VS_3 != null)
        {
            _m_wActorGrid_3_VS_3                                    = new WCGGGUIWndTeamLineupGrid(wnd._m_wActorGrid_3_VS_3);
        }
        if (wnd._m_wHeroGrid_3_VS_3 != null)
        {
            _m_wHeroGrid_3_VS_3                                     = new WCGGGUIWndTeamLineupGrid(wnd._m_wHeroGrid_3_VS_3);
        }

        // Skin Changed
        WCGSingleton<WCGCardSkinMgr>.instance.AcSkinStateChg        += _skinStateChg;
        return;
    }

    /// <summary>
    /// Passes a card skin state change to each existing grid so the cards it shows can refresh.
    /// </summary>
    private void _skinStateChg(WCGCardSkinInfo _cardSkinInfo)
    {
        if (_m_wActorGrid_1_VS_1 != null)
        {
            _m_wActorGrid_1_VS_1.onSkinStateChg(_cardSkinInfo);
        }
        if (_m_wActorGrid_3_VS_3 != null)
        {
            _m_wActorGrid_3_VS_3.onSkinStateChg(_cardSkinInfo);
        }

        if (_m_wHeroGrid_1_VS_1 != null)
        {
            _m_wHeroGrid_1_VS_1.onSkinStateChg(_cardSkinInfo);
        }
        if (_m_wHeroGrid_3_VS_3 != null)
        {
            _m_wHeroGrid_3_VS_3.onSkinStateChg(_cardSkinInfo);
        }
    }

    /// <summary>
    /// Click handler for 1_VS_1 tabs; a null tab or the tab already current is ignored, so the
    /// grids are not refilled needlessly.
    /// </summary>
    private void _onRaceTabClick_1_VS_1(WCGGGUIWndPlayerDetailsRaceTab _tab)
    {
        if (_tab == null || _tab == _m_wCurTab_1_VS_1) 
            return;

        _select_1_vs_1_Tab(_tab.raceId);
    }

    /// <summary>
    /// Highlights the tab for the race, then fills the 1_VS_1 grids from that tab's team and race
    /// ids.
    /// </summary>
    private void _select_1_vs_1_Tab(long _raceId)
    {
        WCGGGUIWndPlayerDetailsRaceTab tab_1_VS_1                   = _reset_1_vs_1_Tab(_raceId);
        _resetGrid(tab_1_VS_1, _m_wActorGrid_1_VS_1, _m_wHeroGrid_1_VS_1);
    }

    /// <summary>
    /// Turns off the current tab first, then scans for the first non-null tab whose mono carries
    /// the race id, turns it on and makes it current. If none matches, the current field keeps the
    /// previous tab, now turned off, and the return value is the last entry scanned.
    /// </summary>
    private WCGGGUIWndPlayerDetailsRaceTab _reset_1_vs_1_Tab(long _raceId)
    {
        WCGGGUIWndPlayerDetailsRaceTab tab                          = null;
        if (_m_wCurTab_1_VS_1 != null)
        {
            _m_wCurTab_1_VS_1.setTabState(false); 
        }
        if (_m_lTabList_1_VS_1 != null)
        {
            for (int i = 0; i < _m_lTabList_1_VS_1.Count; ++i)
            {
                tab = _m_lTabList_1_VS_1[i];
                if (tab == null)
                {
                    continue;
                }
                if (tab.wnd.raceId == _raceId)
                {
                    tab.setTabState(true);
                    _m_wCurTab_1_VS_1 = tab;
                    break;
                }
            }
        }
        return tab;
    }

    /// <summary>
    /// Same as the 1_VS_1 click handler, for the 3_VS_3 tabs.
    /// </summary>
    private void _onRaceTabClick_3_VS_3(WCGGGUIWndPlayerDetailsRaceTab _tab)
    {
        if (_tab == null || _tab == _m_wCurTab_3_VS_3)
            return;

        _select_3_vs_3_Tab(_tab.raceId);
    }

    /// <summary>
    /// 3_VS_3 counterpart of _select_1_vs_1_Tab, using that mode's tab list and grids.
    /// </summary>
    private void _select_3_vs_3_Tab(long _raceId)
    {
        WCGGGUIWndPlayerDetailsRaceTab tab                          = _reset_3_vs_3_Tab(_raceId);
        _resetGrid(tab, _m_wActorGrid_3_VS_3, _m_wHeroGrid_3_VS_3);
    }

    /// <summary>
    /// Mirrors _reset_1_vs_1_Tab over the 3_VS_3 list and its current tab.
    /// </summary>
    private WCGGGUIWndPlayerDetailsRaceTab _reset_3_vs_3_Tab(long _raceId)
    {
        WCGGGUIWndPlayerDetailsRaceTab tab                          = null;
        if (_m_wCurTab_3_VS_3 != null)
        {
            _m_wCurTab_3_VS_3.setTabState(false);
        }
        if (_m_lTabList_3_VS_3 != null)
        {
            for (int i = 0; i < _m_lTabList_3_VS_3.Count; ++i)
            {
                tab = _m_lTabList_3_VS_3[i];
                if (tab == null)
                {
                    continue;
                }
                if (tab.wnd.raceId == _raceId)
                {
                    tab.setTabState(true);
                    _m_wCurTab_3_VS_3 = tab;
                    break;
                }
            }
        }
        return tab;
    }

    /// <summary>
    /// The tab's team and race ids together are the key for team info, and the grids are refilled
    /// only when both exist. The tab wrapper reports -1 for both ids if its mono is missing.
    /// </summary>
    private void _resetGrid(WCGGGUIWndPlayerDetailsRaceTab _tab, WCGGGUIWndTeamLineupGrid _actorGrid, WCGGGUIWndTeamLineupGrid _heroGrid)
    {
        long teamId = _tab.teamId;
        long raceId = _tab.raceId;
        if (_actorGrid != null && _heroGrid != null)
        {
            // Self mode asks the team setting singleton and other mode asks the stored player's
            // info, so showOtherInfo must have run before this path is taken.
            LANRARIABattleTeamInfo teamInfo                              = _m_bIsShowSelf ? WCGSingleton<LANRARIABattleTeamSetting>.instance.getTeamBattleInfo(teamId, raceId) : _m_oOtherInfo.getTeamInfo(teamId, raceId);
            _setLineup(teamInfo, _actorGrid,_heroGrid, teamId);
        }
    }

    /// <summary>
    /// Fills one mode's grids. Each grid first gets setSlotClosed with the team config id, false
    /// for actors and true for heroes. It is then cleared when there is no team info, or loaded
    /// with the team's actor or hero ids.
    /// </summary>
    private void _setLineup(LANRARIABattleTeamInfo _teamInfo, WCGGGUIWndTeamLineupGrid _actorGrid, WCGGGUIWndTeamLineupGrid _heroGrid, long _teamConfigId)
    {
        bool isNullTeam                                             = _teamInfo == null;

        if (_actorGrid != null)
        {
            _actorGrid.setSlotClosed(_teamConfigId, false);
            if (isNullTeam)
            {
                _actorGrid.clearAll();
            }
            else
            {
                _actorGrid.setTeamLineupData(_teamInfo.ActorIds);
            }
        }

        if (_heroGrid != null)
        {
            _heroGrid.setSlotClosed(_teamConfigId, true);
            if (isNullTeam)
            {
                _heroGrid.clearAll();
            }
            else
            {
                _heroGrid.setTeamLineupData(_teamInfo.HeroIds);
            }
        }
    }
    #endregion
}
