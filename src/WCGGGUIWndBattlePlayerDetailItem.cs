/*
 * Draws one team's row on the battle's player board. setTeam stores the team, fills the parts that
 * stay fixed (head, rank picture, rank name), points the battle-data and hero sub-windows at the
 * team, and ends by calling refreshItem. After that, refreshItem is called again on each tick to
 * update the voice marks, battle data, hero states and resource totals from the stored team. Reset
 * forgets the team, so refreshItem does nothing until setTeam runs again, and discard releases
 * every sub-window.
 */
using System.Collections.Generic;
using GarvaFen;

/// <summary>
/// 在线玩家详细条目: one player's row of the battle's player board: head, rank, voice state, the
/// battle data, the heroes' states and the resources gathered.
/// </summary>
public class WCGGGUIWndBattlePlayerDetailItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoBattlePlayerDetailItem>
{
    private WCGGGUIWndPlayerIcon _m_wPlayerIcon = null;
    private WCGGuiWndTexture _m_wGradesIcon = null;
    private WCGGGUIWndPlayerBattleDataWnd _m_wBattleData = null;
    private WCGGGUIWndPlayerHeroDataGrid _m_wHeroData = null;
    /// <summary>
    /// The team this row shows: null before setTeam and again after reset, and refreshItem returns
    /// early while it is null.
    /// </summary>
    private WCGBattleTeam _m_tTeam = null;

    public WCGGGUIWndBattlePlayerDetailItem(WCGGGUIMonoBattlePlayerDetailItem _wnd) : base(_wnd) { }

    protected override void _onShowWnd() { }
    protected override void _onHideWnd() { }

    protected override void _onReset()
    {
        if (null != _m_wPlayerIcon)
        {
            _m_wPlayerIcon.resetWnd();
        }
        if (null != _m_wGradesIcon)
        {
            // Reset frees the rank texture but keeps its wrapper, so the next setTeam can load a
            // new picture into it.
            _m_wGradesIcon.discardTexture();
        }
        _m_tTeam = null;
    }

    protected override void _onDiscard()
    {
        if (null != _m_wPlayerIcon)
        {
            _m_wPlayerIcon.discard();
        }
        _m_wPlayerIcon = null;
        if (null != _m_wGradesIcon)
        {
            _m_wGradesIcon.discard();
        }
        _m_wGradesIcon = null;
        if (null != _m_wBattleData)
        {
            _m_wBattleData.discard();
        }
        _m_wBattleData = null;
        if (null != _m_wHeroData)
        {
            _m_wHeroData.discard();
        }
        _m_wHeroData = null;
        _m_tTeam = null;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        // Each part may be missing from the mono; its field then stays null and every later use
        // skips it.
        if (null != wnd.playerIcon)
        {
            _m_wPlayerIcon = new WCGGGUIWndPlayerIcon(wnd.playerIcon);
        }
        if (null != wnd.gradesImg)
        {
            _m_wGradesIcon = new WCGGuiWndTexture(wnd.gradesImg);
        }
        if (null != wnd.battleDataGridMono)
        {
            _m_wBattleData = new WCGGGUIWndPlayerBattleDataWnd(wnd.battleDataGridMono);
        }
        if (null != wnd.heroDataGridMono)
        {
            _m_wHeroData = new WCGGGUIWndPlayerHeroDataGrid(wnd.heroDataGridMono);
        }
    }

    /// <summary>
    /// Shows the team's player in the row.
    /// </summary>
    public void setTeam(WCGBattleTeam _team)
    {
        // A null team leaves the row and the stored team as they were.
        if (null == wnd || null == _team)
        {
            return;
        }
        _m_tTeam = _team;

        _AWCGOpponent player = _team.Player;
        // With no player, the head, rank picture and rank name keep whatever the row showed
        // before, but the battle and hero data are still pointed at the team.
        if (null != player)
        {
            if (null != _m_wPlayerIcon)
            {
                _m_wPlayerIcon.setPlayerHead(player.playerHeadPic, player.iconBgk);
            }
            if (null != _m_wGradesIcon)
            {
                _m_wGradesIcon.setTexture(player.playerRankPic);
            }
            ALUGUICommon.setLabelTxt(wnd.gradesText, player.PlayerRankName);
        }
        if (null != _m_wBattleData)
        {
            _m_wBattleData.showWnd();
            _m_wBattleData.setRef(_team);
        }
        if (null != _m_wHeroData)
        {
            _m_wHeroData.showWnd();
            _m_wHeroData.setHeroList(_team);
        }
        // Ends by drawing the changing parts right away, so the row is complete before the first
        // tick refresh.
        refreshItem();
    }

    /// <summary>
    /// Brings the row's changing parts up to date: voice state, battle data, hero states and
    /// resources.
    /// </summary>
    public void refreshItem()
    {
        // Both checks matter, because _refreshVoice and _refreshResource read wnd and _m_tTeam
        // without checking them.
        if (null == wnd || null == _m_tTeam)
        {
            return;
        }
        _refreshVoice();
        if (null != _m_wBattleData)
        {
            _m_wBattleData.battleDataRefresh();
        }
        if (null != _m_wHeroData)
        {
            _m_wHeroData.refreshStateInfo();
        }
        _refreshResource();
    }

    /// <summary>
    /// The voice marks show for a human player with voice settings, unless voice is off for all.
    /// </summary>
    private void _refreshVoice()
    {
        _AWCGOpponent player = _m_tTeam.Player;
        // The whole voice block is hidden for a missing player, one with no voice settings, an AI
        // player, or when the general table turns voice off; in each of these cases the four marks
        // are left as they were.
        bool showVoice = null != player && player.IsHaveVoiceSetting && !player.IsAi
            && !WCGSingleton<WCGRefCoreMgr>.instance.general.disableVoice;
        ALUGUICommon.setGameObjEnable(wnd.GoEnableVOice, showVoice);
        if (!showVoice)
        {
            return;
        }
        // Each on/off pair gets opposite states, so exactly one mark of each pair shows.
        ALUGUICommon.setGameObjEnable(wnd.GoSpeakerOn, player.isSpeakerOn());
        ALUGUICommon.setGameObjEnable(wnd.GoSpeakerOff, !player.isSpeakerOn());
        ALUGUICommon.setGameObjEnable(wnd.GoMicroOn, player.isMicroOn());
        ALUGUICommon.setGameObjEnable(wnd.GoMicroOff, !player.isMicroOn());
    }

    /// <summary>
    /// Each resource entry shows the team's total gathered; all but score are kept times 100.
    /// </summary>
    private void _refreshResource()
    {
        // The entries come from the mono, so the row shows whatever resource types the mono was
        // built with; without an analysis manager the labels keep their old text.
        if (null == wnd.resourceDataGridMono || null == wnd.resourceDataGridMono.resourceDataList || null == _m_tTeam.DataAnalysisMgr)
        {
            return;
        }
        List<ResourceAnalysisItemData> resList = wnd.resourceDataGridMono.resourceDataList;
        for (int i = 0; i < resList.Count; i++)
        {
            ResourceAnalysisItemData resItem = resList[i];
            if (null == resItem)
            {
                continue;
            }
            int total = _m_tTeam.DataAnalysisMgr.getResDataSumWithDataType(resItem.type, EWCGResourceDataAnalysisType.TOTALNUM);
            // Score is shown as gathered; every other type is divided by 100 with integer
            // division, so a stored 12345 shows as 123.
            ALUGUICommon.setLabelTxt(resItem.itemInfoText, resItem.type == EWCGResouceType.SCORE ? total : total / 100);
        }
    }
}
