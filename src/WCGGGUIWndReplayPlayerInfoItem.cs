/*
 * Fills one player row from a battle team: the head icon, player name, main city level and
 * population. setReplayTeam moves the row's change-event subscriptions from the previous team to
 * the new one, so a row listens to at most one team. Both those events and refreshOnTick call the
 * two refresh helpers. Each helper rewrites its label only when the value differs from its cached
 * copy.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndReplayPlayerInfoItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoReplayPlayerInfoItem> {
    private WCGGGUIWndPlayerIcon _m_wHeadIconBgk;
    /// <summary>
    /// The team currently bound; its events are attached while this is set and detached on rebind
    /// or discard.
    /// </summary>
    private WCGBattleTeam _m_battleTeamInfo;
    /// <summary>
    /// Cached values start at -1 in _onWndInitDone, so the first refresh writes the label; for
    /// example, a population of 0 differs from -1.
    /// </summary>
    private long _m_lCurMainCityLevel;
    private long _m_lCurHumanNum;

    public WCGGGUIWndReplayPlayerInfoItem(WCGGGUIMonoReplayPlayerInfoItem _wnd) : base(_wnd) {}

    protected override void _onShowWnd() {
        if (_m_wHeadIconBgk != null) {
            _m_wHeadIconBgk.showWnd();
        }
    }

    protected override void _onHideWnd() { }

    protected override void _onReset() {
        if (_m_wHeadIconBgk != null) {
            _m_wHeadIconBgk.resetWnd();
        }
    }

    protected override void _onDiscard() {
        if (_m_wHeadIconBgk != null) {
            _m_wHeadIconBgk.discard();
        }

        _m_wHeadIconBgk = null;

        if (_m_battleTeamInfo != null) {
            // Detaching on discard stops the team from calling into a discarded row.
            _m_battleTeamInfo.TeamValueTypeChg -= _onTeamValueChg;
            _m_battleTeamInfo.onPopulationCountChg -= _onPopulationCountChg;
            _m_battleTeamInfo = null;
        }
    }

    protected override void _onWndInitDone() {
        if (null == wnd) {
            return;
        }

        if (wnd.monoHeadIcon != null) {
            _m_wHeadIconBgk = new WCGGGUIWndPlayerIcon(wnd.monoHeadIcon);
        }
        
        _m_lCurMainCityLevel = -1;
        _m_lCurHumanNum = -1;
    }

    public void refreshOnTick() {
        _refreshMainCityLevel();
        _refreshHumanNum();
    }

    public void setReplayTeam(WCGBattleTeam _battleTeam) {
        if (_battleTeam == null) {
            return;
        }

        // Only the previous team's handlers are removed, so rebinding does not leave the row
        // subscribed to two teams.
        if (_m_battleTeamInfo != null) {
            _m_battleTeamInfo.TeamValueTypeChg -= _onTeamValueChg;
            _m_battleTeamInfo.onPopulationCountChg -= _onPopulationCountChg;
        }

        _m_battleTeamInfo = _battleTeam;
        _m_battleTeamInfo.TeamValueTypeChg += _onTeamValueChg;
        _m_battleTeamInfo.onPopulationCountChg += _onPopulationCountChg;

        // The caches are kept across a rebind, so if the new team has the same level or
        // population, the label already shows it and is not rewritten.
        _refreshMainCityLevel();
        _refreshHumanNum();
        // The name and head icon are written on every call, without any cache.
        ALUGUICommon.setLabelTxt(wnd.txtPlayerName, _m_battleTeamInfo.Player.playerName);

        if (_m_wHeadIconBgk != null) {
            _m_wHeadIconBgk.setPlayerHead(_battleTeam.Player.playerHeadPic, _battleTeam.Player.iconBgk);
        }
    }

    /// <summary>
    /// Raised for any team value type, but only the main city level is read back.
    /// </summary>
    protected void _onTeamValueChg(EWCGTeamValueType _propertyType, long _value) {
        _refreshMainCityLevel();
    }

    protected void _onPopulationCountChg(long _oldValue, long _newValue) {
        _refreshHumanNum();
    }

    protected void _refreshMainCityLevel() {
        if (_m_battleTeamInfo == null) {
            return;
        }

        long lMainCityLevel = _m_battleTeamInfo.GetValue(EWCGTeamValueType.MAIN_CITY_LV);
        // Example: with a cached 2 and a team value of 3, the label is rewritten; with another 3
        // on a later tick, nothing is written.
        if (lMainCityLevel != _m_lCurMainCityLevel) {
            _m_lCurMainCityLevel = lMainCityLevel;
            // The level becomes a translation key; for example, level 3 looks up "#*Roman_num_3".
            ALUGUICommon.setLabelTxt(wnd.txtMainCityLevel, WCGSingleton<WCGTextTranslate>.instance.getLanguage(string.Format("#*Roman_num_{0}", lMainCityLevel)));
        }
    }

    private void _refreshHumanNum() {
        if (_m_battleTeamInfo == null) {
            return;
        }

        long lHumanNum = _m_battleTeamInfo.population;
        // Population is read from the team each time, so a tick and a population event give the
        // same result.
        if (lHumanNum != _m_lCurHumanNum) {
            _m_lCurHumanNum = lHumanNum;
            ALUGUICommon.setLabelTxt(wnd.txtHumanNum, lHumanNum);
        }
    }
}
