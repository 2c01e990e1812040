/*
 * Keeps the room settings in fields and mirrors them on the tab, map grid, grade icon and password
 * widgets, which the constructor wraps and wires to click handlers. setSetting fills every setting
 * from given values; after that, each click changes one setting, and the getters read the fields
 * back. A nonzero map id always belongs to the current match type, because selectMatchType clears
 * it and picks that type's default, and selectCustomBattle takes only maps of that type. reset
 * clears type and map so the next setSetting redraws them; discard releases the wrapped widgets.
 */
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 自定义房间设置: the settings of a custom room that the create and the change windows share:
/// match type (a tab each), map (of that type), lowest grade to join (stepped through the lobby's
/// grade list), whether spectators may watch, whether the match is equitable, and the password.
/// </summary>
public class WCGGGUICustomBattleRoomSetting
{
    /// <summary>
    /// Pairs a match type with its toggle, so choosing a type can mark exactly that type's tab.
    /// </summary>
    private class MatchTypeTab
    {
        public EWCGCustomMatchType type;
        public WCGGGUIWndCommonToggle tab;
    }

    private List<MatchTypeTab> _m_lMatchTypeTabList = new List<MatchTypeTab>();
    private WCGGGUIWndCustomBattleDungeonGrid _m_wDungeonGrid = null;
    private WCGGGUIWndGradeIcon _m_wGradeIcon = null;
    private List<WCGGGUIWndCommonSwitchTab> _m_lIsCanObTabList = new List<WCGGGUIWndCommonSwitchTab>();
    private List<WCGGGUIWndCommonSwitchTab> _m_lIsEquiteTabList = new List<WCGGGUIWndCommonSwitchTab>();
    private InputField _m_ifPassword = null;

    /// <summary>
    /// NONE means no type is chosen, so any real type gets past selectMatchType's same-type check.
    /// </summary>
    private EWCGCustomMatchType _m_eMatchType = EWCGCustomMatchType.NONE;
    /// <summary>
    /// 0 means no map is chosen.
    /// </summary>
    private long _m_lDungeonId = 0;
    private WCGGradesRefObj _m_grMinGrade = null;
    private bool _m_bIsCanOb = false;
    private bool _m_bIsEquite = false;

    public WCGGGUICustomBattleRoomSetting(List<WCGGGUICustomBattleMatchTypeTabMono> _monoTabList, WCGGGUIMonoCustomBattleDungeonGrid _monoDungeonGrid,
        GameObject _btnLastGrade, GameObject _btnNextGrade, WCGGGUIMonoGradeIcon _monoGradeIcon,
        List<WCGGGUIMonoCommonSwitchTab> _monoIsCanObTabList, List<WCGGGUIMonoCommonSwitchTab> _monoIsEquiteTabList, InputField _inputPassWord)
    {
        if (null != _monoTabList)
        {
            for (int i = 0; i < _monoTabList.Count; i++)
            {
                // An entry missing its mono or its tab widget is skipped, so this list can be
                // shorter than the one given.
                if (null == _monoTabList[i] || null == _monoTabList[i].monoTab)
                {
                    continue;
                }
                MatchTypeTab typeTab = new MatchTypeTab();
                typeTab.type = _monoTabList[i].type;
                typeTab.tab = new WCGGGUIWndCommonToggle(_monoTabList[i].monoTab);
                // The type is copied into a local for each tab, so each lambda selects its own
                // tab's type; the toggle's on state is ignored.
                EWCGCustomMatchType tabType = typeTab.type;
                typeTab.tab.clickDelegate = (bool _isOn) => { selectMatchType(tabType); };
                _m_lMatchTypeTabList.Add(typeTab);
            }
        }
        if (null != _monoDungeonGrid)
        {
            _m_wDungeonGrid = new WCGGGUIWndCustomBattleDungeonGrid(_monoDungeonGrid);
            _m_wDungeonGrid.clickDelegate = _onClickDungeon;
        }
        if (null != _monoGradeIcon)
        {
            _m_wGradeIcon = new WCGGGUIWndGradeIcon(_monoGradeIcon);
        }
        _makeSwitchTabs(_monoIsCanObTabList, _m_lIsCanObTabList, _onClickIsCanObTab);
        _makeSwitchTabs(_monoIsEquiteTabList, _m_lIsEquiteTabList, _onClickIsEquiteTab);
        _m_ifPassword = _inputPassWord;

        ALUGUICommon.combineBtnClick(_btnLastGrade, _onClickLastGrade);
        ALUGUICommon.combineBtnClick(_btnNextGrade, _onClickNextGrade);
    }

    public EWCGCustomMatchType matchType { get { return _m_eMatchType; } }
    public long dungeonId { get { return _m_lDungeonId; } }
    /// <summary>
    /// 0 stands for no grade, which happens before setSetting runs or when the lobby's grade list
    /// was null or empty at that call; the id is narrowed to int.
    /// </summary>
    public int minGrade { get { return null == _m_grMinGrade ? 0 : (int)_m_grMinGrade.id; } }
    public bool isCanOb { get { return _m_bIsCanOb; } }
    public bool isEquite { get { return _m_bIsEquite; } }
    /// <summary>
    /// Never null: a missing input field or null text reads as an empty string.
    /// </summary>
    public string password { get { return null == _m_ifPassword || null == _m_ifPassword.text ? string.Empty : _m_ifPassword.text; } }

    /// <summary>
    /// Wraps each non-null switch mono in a tab that is added to the given list; all the tabs share
    /// one handler, which receives the clicked tab.
    /// </summary>
    private void _makeSwitchTabs(List<WCGGGUIMonoCommonSwitchTab> _monoList, List<WCGGGUIWndCommonSwitchTab> _tabList, System.Action<WCGGGUIWndCommonSwitchTab> _click)
    {
        if (null == _monoList)
        {
            return;
        }
        for (int i = 0; i < _monoList.Count; i++)
        {
            if (null == _monoList[i])
            {
                continue;
            }
            WCGGGUIWndCommonSwitchTab tab = new WCGGGUIWndCommonSwitchTab(_monoList[i]);
            tab.clickDelegate = _click;
            _tabList.Add(tab);
        }
    }

    /// <summary>
    /// Shows the given settings; a dungeon id of 0 picks the match type's default map, a grade id
    /// not in the lobby's list the first grade of it.
    /// </summary>
    public void setSetting(EWCGCustomMatchType _matchType, long _dungeonId, long _minGradeId, bool _isCanOb, bool _isEquite, string _password)
    {
        // The grade is found by id first; an unknown id falls back to the list's first entry, so
        // id 99 against grades 1 to 5 gives grade 1, while an empty list leaves it null.
        _m_grMinGrade = null;
        List<WCGGradesRefObj> gradeList = WCGSingleton<WCGCustomBattleRoomMgr>.instance.joinGradeList;
        for (int i = 0; null != gradeList && i < gradeList.Count; i++)
        {
            if (null != gradeList[i] && gradeList[i].id == _minGradeId)
            {
                _m_grMinGrade = gradeList[i];
                break;
            }
        }
        if (null == _m_grMinGrade && null != gradeList && gradeList.Count > 0)
        {
            _m_grMinGrade = gradeList[0];
        }
        _refreshGrade();

        _m_bIsCanOb = _isCanOb;
        _m_bIsEquite = _isEquite;
        _refreshSwitchTabs();

        if (null != _m_ifPassword)
        {
            _m_ifPassword.text = null == _password ? string.Empty : _password;
        }

        // Clearing the type first gets past selectMatchType's same-type check, so the map grid and
        // the default map are redrawn even when the type is unchanged.
        _m_eMatchType = EWCGCustomMatchType.NONE;
        selectMatchType(_matchType);
        // A given map replaces the default only if it is one of the type's maps; otherwise the
        // default, or 0, stays.
        if (0 != _dungeonId)
        {
            selectCustomBattle(_dungeonId);
        }
    }

    /// <summary>
    /// Shows the maps of the match type and picks its default map.
    /// </summary>
    public void selectMatchType(EWCGCustomMatchType _matchType)
    {
        // Another click on the current tab changes nothing, which keeps a map the player has
        // already picked.
        if (_m_eMatchType == _matchType)
        {
            return;
        }
        _m_eMatchType = _matchType;
        for (int i = 0; i < _m_lMatchTypeTabList.Count; i++)
        {
            _m_lMatchTypeTabList[i].tab.setSelected(_m_lMatchTypeTabList[i].type == _matchType);
        }

        if (null != _m_wDungeonGrid)
        {
            _m_wDungeonGrid.showWnd();
            _m_wDungeonGrid.refreshWindow(WCGSingleton<WCGCustomBattleRoomMgr>.instance.getCustomBattleList(_matchType));
        }
        CustomBattleInfo defaultInfo = WCGSingleton<WCGCustomBattleRoomMgr>.instance.getDefaultConfig(_matchType);
        // Clearing first leaves the id at 0 when the type has no default, or when its default is
        // not among the type's maps.
        _m_lDungeonId = 0;
        if (null != defaultInfo)
        {
            selectCustomBattle(defaultInfo.dungeonId);
        }
    }

    /// <summary>
    /// Picks the map of the dungeon, when it is one of the match type's maps.
    /// </summary>
    public void selectCustomBattle(long _dungeonId)
    {
        // The map is checked against the current match type, so the type must be set before the
        // map; an invalid id keeps the earlier pick.
        if (null == WCGSingleton<WCGCustomBattleRoomMgr>.instance.getCustomBattleInfo(_m_eMatchType, _dungeonId))
        {
            return;
        }
        _m_lDungeonId = _dungeonId;
        if (null != _m_wDungeonGrid)
        {
            _m_wDungeonGrid.setSelected(_dungeonId);
        }
    }

    private void _onClickDungeon(CustomBattleInfo _info)
    {
        if (null == _info)
        {
            return;
        }
        selectCustomBattle(_info.dungeonId);
    }

    private void _onClickLastGrade(GameObject _go)
    {
        // A null answer from the manager leaves both the grade and the icon unchanged.
        WCGGradesRefObj grade = WCGSingleton<WCGCustomBattleRoomMgr>.instance.getLastGrade(_m_grMinGrade);
        if (null != grade)
        {
            _m_grMinGrade = grade;
            _refreshGrade();
        }
    }

    private void _onClickNextGrade(GameObject _go)
    {
        WCGGradesRefObj grade = WCGSingleton<WCGCustomBattleRoomMgr>.instance.getNextGrade(_m_grMinGrade);
        if (null != grade)
        {
            _m_grMinGrade = grade;
            _refreshGrade();
        }
    }

    private void _refreshGrade()
    {
        if (null == _m_wGradeIcon)
        {
            return;
        }
        _m_wGradeIcon.showWnd();
        _m_wGradeIcon.setGrades(null == _m_grMinGrade ? 0 : _m_grMinGrade.id);
    }

    private void _onClickIsCanObTab(WCGGGUIWndCommonSwitchTab _tab)
    {
        // The flag takes the clicked tab's IsOn value, then the tabs of both groups are redrawn.
        _m_bIsCanOb = _tab.IsOn;
        _refreshSwitchTabs();
    }

    private void _onClickIsEquiteTab(WCGGGUIWndCommonSwitchTab _tab)
    {
        _m_bIsEquite = _tab.IsOn;
        _refreshSwitchTabs();
    }

    private void _refreshSwitchTabs()
    {
        // A tab shows as selected when its IsOn equals the flag: with a pair whose IsOn values are
        // true and false, a false flag selects the second tab.
        for (int i = 0; i < _m_lIsCanObTabList.Count; i++)
        {
            _m_lIsCanObTabList[i].setSelected(_m_lIsCanObTabList[i].IsOn == _m_bIsCanOb);
        }
        for (int i = 0; i < _m_lIsEquiteTabList.Count; i++)
        {
            _m_lIsEquiteTabList[i].setSelected(_m_lIsEquiteTabList[i].IsOn == _m_bIsEquite);
        }
    }

    /// <summary>
    /// Only type and map are cleared; grade, switches and password keep their values until the next
    /// setSetting.
    /// </summary>
    public void reset()
    {
        if (null != _m_wDungeonGrid)
        {
            _m_wDungeonGrid.resetWnd();
        }
        if (null != _m_wGradeIcon)
        {
            _m_wGradeIcon.resetWnd();
        }
        _m_eMatchType = EWCGCustomMatchType.NONE;
        _m_lDungeonId = 0;
    }

    public void discard()
    {
        // Releases every wrapped widget and empties the lists; the password field was passed in,
        // not created here, so it is only dropped.
        for (int i = 0; i < _m_lMatchTypeTabList.Count; i++)
        {
            _m_lMatchTypeTabList[i].tab.discard();
        }
        _m_lMatchTypeTabList.Clear();
        if (null != _m_wDungeonGrid)
        {
            _m_wDungeonGrid.discard();
        }
        _m_wDungeonGrid = null;
        if (null != _m_wGradeIcon)
        {
            _m_wGradeIcon.discard();
        }
        _m_wGradeIcon = null;
        for (int i = 0; i < _m_lIsCanObTabList.Count; i++)
        {
            _m_lIsCanObTabList[i].discard();
        }
        _m_lIsCanObTabList.Clear();
        for (int i = 0; i < _m_lIsEquiteTabList.Count; i++)
        {
            _m_lIsEquiteTabList[i].discard();
        }
        _m_lIsEquiteTabList.Clear();
        _m_ifPassword = null;
    }
}
