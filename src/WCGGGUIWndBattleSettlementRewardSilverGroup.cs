/*
 * Shows the silver reward: the added amount, a guild bonus line that is cleared when zero, and a
 * weekly silver cap tip. It then shows the group and passes the caller's done callback to showWnd.
 */
using System;
using GarvaFen;
using UnityEngine;

public class WCGGGUIWndBattleSettlementRewardSilverGroup : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoBattleSettlementSilverGroup>
{
    public WCGGGUIWndBattleSettlementRewardSilverGroup(WCGGGUIMonoBattleSettlementSilverGroup _wnd)
        : base(_wnd)
    {}

    protected override void _onShowWnd()
    { }

    protected override void _onHideWnd()
    { }

    protected override void _onReset()
    { }

    protected override void _onDiscard()
    { }

    protected override void _onWndInitDone()
    { }

    public void ShowSilver(long _addCount, long _guildPlus, Action _showDone)
    {
        ALUGUICommon.setLabelTxt(wnd.txtCount, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*+Num", _addCount));
        if (_guildPlus != 0)
        {
            ALUGUICommon.setLabelTxt(wnd.txtGuildPlus, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*guild_team_plus", _guildPlus));
        }
        else
        {
            ALUGUICommon.setLabelTxt(wnd.txtGuildPlus, string.Empty);
        }
        _RefreshTouchWeekMax(_addCount);
        showWnd(_showDone);
    }

    private void _RefreshTouchWeekMax(long _addCount)
    {
        // Does nothing when the tip object or the general config entry is missing. Otherwise the
        // tip is visible when this week's silver plus the gain is at or above
        // week_silver_upper_limit; for example, 4800 + 300 against 5000 shows it.
        if (wnd.goWeekMaxTouchTip == null)
        {
            return;
        }
        WCGGeneralRefObj generalObj = WCGSingleton<WCGRefCoreMgr>.instance.generalMap.getRef(1000L);
        if (generalObj == null)
        {
            return;
        }
        long weekUpper = generalObj.week_silver_upper_limit;
        long weekCount = WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.WEEK_SILVER];
        ALUGUICommon.setGameObjEnable(wnd.goWeekMaxTouchTip, (weekCount + _addCount) >= weekUpper);
    }
}
