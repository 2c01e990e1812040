/*
 * One grid item showing a team's player name and three counters: population, GOLD and ROUGH.
 * setOpponentRes binds the item to a team by subscribing to its population, resource, team-value
 * and pre-build events, after first removing the subscriptions to any team bound before. Each
 * event handler ignores the values it receives and rereads them from the bound team through the
 * update methods. Those methods do nothing while the item is hidden or has no loaded asset, which
 * is why the grid shows an item before binding it.
 */
using UnityEngine;

/// <summary>
/// 对手资源窗口(项)
/// </summary>
public class WCGGGUIWndOpponentResItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoOpponentResItem> {
    WCGGGUIWndCommonBattleResItem _m_wHumanRes;
    WCGGGUIWndCommonBattleResItem _m_wGoldRes;
    WCGGGUIWndCommonBattleResItem _m_wRoughRes;
    /// <summary>
    /// The team whose events this item listens to; every handler below reads its values from this
    /// team.
    /// </summary>
    WCGBattleTeam battleTeam;

    /// <summary>
    /// 构造函数
    /// </summary>
    public WCGGGUIWndOpponentResItem(WCGGGUIMonoOpponentResItem _wnd) : base(_wnd) {
    }

    /// <summary>
    /// 窗口显示之前，要执行的操作
    /// </summary>
    protected override void _onShowWnd() {
    }

    /// <summary>
    /// 窗口被影藏之前，要执行的操作
    /// </summary>
    protected override void _onHideWnd() {
    }

    /// <summary>
    /// 重置窗口
    /// 下次IMono加回来时，根据情况继续使用
    /// </summary>
    protected override void _onReset() {
        if (this._m_wHumanRes != null) {
            this._m_wHumanRes.resetWnd();
        }

        if (this._m_wGoldRes != null) {
            this._m_wGoldRes.resetWnd();
        }

        if (this._m_wRoughRes != null) {
            this._m_wRoughRes.resetWnd();
        }
    }

    /// <summary>
    /// 销毁窗口
    /// </summary>
    protected override void _onDiscard() {
        // Discard resets the counters and then drops them, so later update calls find no counters
        // and draw nothing.
        if (this._m_wHumanRes != null) {
            this._m_wHumanRes.resetWnd();
        }
        this._m_wHumanRes = null;

        if (this._m_wGoldRes != null) {
            this._m_wGoldRes.resetWnd();
        }
        this._m_wGoldRes = null;

        if (this._m_wRoughRes != null) {
            this._m_wRoughRes.resetWnd();
        }
        this._m_wRoughRes = null;
    }

    /// <summary>
    /// 窗口初始化成功后，执行的操作
    /// </summary>
    protected override void _onWndInitDone() {
        if (null == this.wnd) {
            return;
        }

        if (this.wnd.monoHumanRes != null) {
            this._m_wHumanRes = new WCGGGUIWndCommonBattleResItem(this.wnd.monoHumanRes);
        }

        if (this.wnd.monoGoldRes != null) {
            this._m_wGoldRes = new WCGGGUIWndCommonBattleResItem(this.wnd.monoGoldRes);
        }

        if (this.wnd.monoRoughRes != null) {
            this._m_wRoughRes = new WCGGGUIWndCommonBattleResItem(this.wnd.monoRoughRes);
        }
    }

    public void setOpponentRes(WCGBattleTeam _team) {
        if (this.wnd == null || _team == null) {
            return;
        }

        // Unsubscribing from the old team first keeps a reused item from being updated by two
        // teams' events.
        if (this.battleTeam != null) {
            this.battleTeam.onPopulationCountChg -= this._onPopulationCountChange;
            this.battleTeam.ResourceMgr.onResourceCountChg -= this._onResourceCountChange;
            this.battleTeam.TeamValueTypeChg -= this.onTeamValueTypeChg;
            this.battleTeam.CardMgr.onPreBuildPopulationCountChg -= this._onPreBuildPopulationCountChange;
        }

        this.battleTeam = _team;

        if (this.battleTeam != null) {
            this.battleTeam.onPopulationCountChg += this._onPopulationCountChange;
            this.battleTeam.ResourceMgr.onResourceCountChg += this._onResourceCountChange;
            this.battleTeam.TeamValueTypeChg += this.onTeamValueTypeChg;
            this.battleTeam.CardMgr.onPreBuildPopulationCountChg += this._onPreBuildPopulationCountChange;
        }

        // Without a player, the name label keeps whatever text it had before.
        if (_team.Player != null) {
            GarvaFen.ALUGUICommon.setLabelTxt(this.wnd.txtPlayerName, _team.Player.playerName);
        }

        this.updateHumanRes(_team);
        this.updateGoldRes(_team);
        this.updateRoughRes(_team);
    }

    public void updateHumanRes(WCGBattleTeam _team) {
        if (this.wnd == null || this.isShow == false) {
            return;
        }
        if (this._m_wHumanRes != null) {
            // With no usable cap, the label is left as it was and nothing is drawn.
            if (_team.maxEnablePopulation <= 0) {
                return;
            }

            int tResCapacity = (int)_team.maxPopulation;
            int tCapacity = (int)_team.population;
            string tShowInfo = string.Empty;

            // Population at or over the cap is shown in red. For example, 30 of 30 gives
            // "<color=#FF0000>30</color>/30", while 12 of 30 gives "12/30".
            if (tCapacity >= (int)_team.maxEnablePopulation) {
                tShowInfo = string.Format("<color={0}>{1}</color>/{2}", "#FF0000", tCapacity, _team.maxEnablePopulation);
            } else {
                tShowInfo = string.Format("{0}/{1}", tCapacity, _team.maxEnablePopulation);
            }

            this._m_wHumanRes.setResItem(WCGSingleton<WCGRefCoreMgr>.instance.general.population_icon, tShowInfo, string.Empty);
        }
    }

    public void updateGoldRes(WCGBattleTeam _team) {
        if (this.wnd == null || this.isShow == false) {
            return;
        }

        if (this._m_wGoldRes != null) {
            // The stored value is divided by 100 in long integer math and then cast to int, so
            // 12345 shows as 123.
            this._m_wGoldRes.setBattleResItem(EWCGResouceType.GOLD, (int)(_team.ResourceMgr.GetValue(EWCGResouceType.GOLD) / 100L), string.Empty);
        }
    }

    public void updateRoughRes(WCGBattleTeam _team) {
        if (this.wnd == null || this.isShow == false) {
            return;
        }

        if (this._m_wRoughRes != null) {
            // Uses the same scaling as gold, so a stored 250 shows as 2.
            this._m_wRoughRes.setBattleResItem(EWCGResouceType.ROUGH, (int)(_team.ResourceMgr.GetValue(EWCGResouceType.ROUGH) / 100L), string.Empty);
        }
    }

    /// <summary>
    /// 兵力计数改变
    /// </summary>
    /// <param name="_curPopulationCount"></param>
    /// <param name="_maxPopulationCount"></param>
    void _onPopulationCountChange(long _curPopulationCount, long _maxPopulationCount) {
        // The event's two counts are not used; the label is rebuilt from the bound team's current
        // fields.
        this.updateHumanRes(this.battleTeam);
    }

    void _onPreBuildPopulationCountChange(long _preBuildPopulation) {
        this.updateHumanRes(this.battleTeam);
    }

    #region 资源计数器监听
    /// <summary>
    /// 资源计数改变
    /// </summary>
    /// <param name="_type">类型.</param>
    /// <param name="_chgType">改变类型.</param>
    /// <param name="_curValue">当前值.</param>
    /// <param name="_chgValue">改变值.</param>
    void _onResourceCountChange(EWCGResouceType _type, EWCGResourceTipType _chgType, long _curValue, long _chgValue) {
        // Only GOLD and ROUGH have counters here, so changes to any other resource type are
        // ignored.
        if (_type == EWCGResouceType.GOLD) {
            this.updateGoldRes(this.battleTeam);
        } else if (_type == EWCGResouceType.ROUGH) {
            this.updateRoughRes(this.battleTeam);
        }
    }
    #endregion

    #region TeamValueType监听
    void onTeamValueTypeChg(EWCGTeamValueType _teamValueType, long _value) {
        // A GOLD team-value change also redraws the gold counter; other team-value types are
        // ignored.
        if (_teamValueType == EWCGTeamValueType.GOLD) {
            this.updateGoldRes(this.battleTeam);
        }
    }
    #endregion
}
