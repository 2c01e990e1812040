using System.Collections.Generic;
using GarvaFen;
using Xunit;

/// <summary>
/// The data analysis of a battle from the program's start (GameRun): a ranked battle against a
/// robot, surrendered as the battle job does, then the settlement's data button.
/// </summary>
[Collection("EngineLoop")]
public class BattleDataAnalysisJobTests
{
    /// <summary>
    /// The settlement's data button opens the data analysis on the units' grid, a row for each
    /// camp's team; its tabs turn to the other grids, and its close button back to the
    /// settlement.
    /// </summary>
    [Fact]
    public void SettlementDataButtonShowsTheBattleAnalysis()
    {
        GameRun.play(_game =>
        {
            BattleJobTests._enterBattle(_game, "analyst");
            MatchJobTests._surrender(_game);
            _game.runUntil(() => GameRun.isShown(WCGGGUIWndBattleResult.instance.wnd));
            BattleJobTests._toTheSettlementPlayers(_game);

            GameRun.tap(WCGGGUIWndBattleSettlementOpponent.instance.wnd.btnViewData);
            _game.runUntil(() => GameRun.isShown(WCGGGUIWndDataAnalysis.instance.wnd));
            WCGGGUIMonoDataAnalysis analysis = WCGGGUIWndDataAnalysis.instance.wnd;
            Assert.True(GameRun.isShown(analysis.actorDataAnalysisGrid));
            Assert.False(GameRun.isShown(WCGGGUIWndBattleSettlementOpponent.instance.wnd));
            List<WCGGGUIMonoCommonActorAnalysisItem> rows = GameRun.shownCells(analysis.actorDataAnalysisGrid);
            Assert.Equal(new[] { "analyst", "Robot" }, rows.ConvertAll(_r => _r.analysisItemName.text));
            Assert.Equal("0", rows[0].itemList[0].itemInfoText.text);

            GameRun.tap(analysis._m_lDataAnalysisTabList[1].btnSelect);
            Assert.True(GameRun.isShown(analysis.heroDataAnalysisGrid));
            Assert.False(GameRun.isShown(analysis.actorDataAnalysisGrid));
            Assert.Equal(2, GameRun.shownCells(analysis.heroDataAnalysisGrid).Count);
            GameRun.tap(analysis.closeBtn);
            _game.runUntil(() => GameRun.isShown(WCGGGUIWndBattleSettlementOpponent.instance.wnd));
            Assert.False(_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneDataAnalysis>.instance.isEntered);
        });
    }
}
