/*
 * Shows the guild experience reward: the gained amount, a guild bonus line, and a tip when the
 * gain reaches this week's guild exp limit. It then shows the group with the caller's done
 * callback. The tip starts hidden at init and is updated only when ShowGuildExp runs.
 */
using System;
using UnityEngine;

public class WCGGGUIWndBattleSettlementRewardGuildGroup : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoBattleSettlementGuildGroup>
{
    public WCGGGUIWndBattleSettlementRewardGuildGroup(WCGGGUIMonoBattleSettlementGuildGroup _wnd) : base(_wnd)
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
    {
        if (null == wnd)
            return;
        GarvaFen.ALUGUICommon.setGameObjEnable(wnd.goWeekMaxTouchTip, false);
    }

    public void ShowGuildExp(long _addCount, long _guildPlus, Action _showDone)
    {
        GarvaFen.ALUGUICommon.setLabelTxt(wnd.txtCount, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*+Num", _addCount));
        // A zero bonus clears the label, so no bonus text remains from an earlier show.
        if (_guildPlus != 0)
        {
            GarvaFen.ALUGUICommon.setLabelTxt(wnd.txtGuildPlus, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*guild_team_plus", _guildPlus));
        }
        else
        {
            GarvaFen.ALUGUICommon.setLabelTxt(wnd.txtGuildPlus, string.Empty);
        }
        _RefreshTouchWeekMax(_addCount);
        showWnd(_showDone);
    }

    private void _RefreshTouchWeekMax(long _addCount)
    {
        if (wnd.goWeekMaxTouchTip == null)
        {
            return;
        }
        WCGGeneralRefObj generalObj = WCGSingleton<WCGRefCoreMgr>.instance.generalMap.getRef(1000L);
        if (generalObj == null)
        {
            return;
        }
        long weekUpper = generalObj.week_guild_exp_upper_limit;
        long weekCount = WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.WEEK_GUILD_EXP];
        // The tip shows when weekly guild exp plus this gain reaches week_guild_exp_upper_limit. A
        // missing tip object or config entry leaves the tip as it was.
        GarvaFen.ALUGUICommon.setGameObjEnable(wnd.goWeekMaxTouchTip, (weekCount + _addCount) >= weekUpper);
    }
}
