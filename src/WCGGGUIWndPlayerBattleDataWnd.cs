/*
 * Fills a player battle data panel. setRef stores the team and ignores null. battleDataRefresh
 * writes each data row's text from the team's analysis value for that row's type. A refresh does
 * nothing until a team is set, or while the panel is hidden.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

class WCGGGUIWndPlayerBattleDataWnd : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoPlayerBattleDataWnd>
{
    // Data member ---------------------
    private WCGBattleTeam _m_bTeam;

    // Const function ------------------
    public WCGGGUIWndPlayerBattleDataWnd(WCGGGUIMonoPlayerBattleDataWnd _wnd) : base(_wnd)
    {
    }
    // member function -----------------
    protected override void _onDiscard()
    {
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
    }

    protected override void _onShowWnd()
    {
    }

    protected override void _onWndInitDone()
    {
    }

    public void setRef(WCGBattleTeam _team)
    {
        if (_team == null)
        {
            return;
        }

        // A null team leaves the previous team in place.
        _m_bTeam = _team;
    }

    public void battleDataRefresh()
    {
        if (_m_bTeam == null || !isShow)
        {
            return;
        }

        PlayerDataItem _item = null;
        for (int i = 0; i < wnd.playerDataList.Count; ++i)
        {
            _item = wnd.playerDataList[i];
            if (_item == null)
            {
                // Null rows are skipped so the remaining rows still update.
                continue;
            }

            ALUGUICommon.setLabelTxt(_item.itemInfoText, _m_bTeam.DataAnalysisMgr.getPlayerDataWithType(_item.type));
        }
    }
}
