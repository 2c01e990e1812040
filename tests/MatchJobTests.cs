using GarvaFen;
using OBLANOR.p002_MatchOp;
using OBLANOR.p010_BattleOp;
using WCG.Servers;
using Xunit;
using ZALSALIO.p002_MatchOp;
using Peer = CustomBattleJobTests.Peer;

/// <summary>
/// The matchmaking jobs beside the ranked battle against a robot (BattleJobTests), from the
/// program's start (GameRun): a search cancelled from the match window; a ranked win against a
/// second account matched into the same room (a client of the server stand-in at the protocol
/// level, CustomBattleJobTests.Peer) that surrenders, with its stars and promotion.
/// </summary>
[Collection("EngineLoop")]
public class MatchJobTests
{
    /// <summary>
    /// The ranked window's 1v1 match searched, then the match window's cancel: the window closes
    /// and the player is idle on the client and the server.
    /// </summary>
    [Fact]
    public void RankedSearchIsCancelledFromTheMatchWindow()
    {
        GameRun.play(_game =>
        {
            Account account = _game.createAccountWithLineup("canceller", false);
            _game.login("canceller");
            _searchRanked(_game);
            _game.runUntil(() => GameRun.isShown(WCGGGUIWndMatch.instance.wnd));
            GameRun.tap(WCGGGUIWndMatch.instance.wnd.btnCancel);
            _game.runUntil(() => !GameRun.isShown(WCGGGUIWndMatch.instance.wnd) && EWCGUserClientState.IDLE == _clientState());
            lock (_game.servers.world.lockObj)
                Assert.Equal((int)EWCGUserState.IDLE, account.actionState);
        });
    }

    /// <summary>
    /// A second player searches the ranked 1v1 match, then the player with 2 of grade 1's 3
    /// stars: the two are matched, both accept, and in the battle the other surrenders. The
    /// player wins: the third star promotes it to grade 2 with no stars, on the server and in the
    /// settlement, whose grade step shows the promotion; the loser falls back to no stars.
    /// </summary>
    [Fact]
    public void RankedWinAgainstASecondPlayerPromotesTheWinner()
    {
        GameRun.play(_game =>
        {
            Account winner = _game.createAccountWithLineup("winner", false);
            Account loser = _game.createAccountWithLineup("loser", false);
            lock (_game.servers.world.lockObj)
                winner.playerParams[World.PARAM_STARHONER] = 2;
            _game.login("winner");
            using (Peer peer = Peer.login(_game, loser))
            {
                OBLANOR_002_001_ReqStartNormalMatch search = new OBLANOR_002_001_ReqStartNormalMatch();
                search.setMatchType((int)EWCGMatchingType.LABER_1VS1);
                peer.send(search);
                peer.waitFor<ZALSALIO_002_004_RetActionState>(_game, _m => (int)EWCGUserState.SEARCHING == _m.getActionState());
                _searchRanked(_game);
                _game.runUntil(() => GameRun.isShown(WCGGGUIWndMatchSearchCheckReady.instance.wnd));
                GameRun.tap(WCGGGUIWndMatchSearchCheckReady.instance.wnd.comfirmBrn);
                peer.send(new OBLANOR_002_082_ReqCheckReadyConfirm());
                peer.waitFor<ZALSALIO_002_004_RetActionState>(_game, _m => (int)EWCGUserState.BATTLE == _m.getActionState());
                peer.send(new OBLANOR_010_001_ReqEnterBattle());
                _game.runUntil(() => null != _AWCGGStageBattle.instance && _AWCGGStageBattle.instance.BattleMgr.isBattleStart, 60);
                WCGBattleMgr battle = _AWCGGStageBattle.instance.BattleMgr;
                Assert.False(battle.BattleInfo.GetPlayer(1).IsAi);
                Assert.Equal("loser", battle.BattleInfo.GetPlayer(1).playerName);

                peer.send(new OBLANOR_010_031_ReqSurrender());
                _game.runUntil(() => GameRun.isShown(WCGGGUIWndBattleResult.instance.wnd));
                Assert.Equal(EWCGTeamState.WIN, battle.SelfTeam.TeamState);
                WCGBattleResultInfo result = WCGSingleton<BattleResultMgr>.instance.BattleResultInfo;
                Assert.Equal(1, result.lstGradeNum);
                Assert.Equal(2, result.nowGradeNum);
                Assert.Equal(0, result.nowStarNum);
                Assert.Equal(EWCGGradeChange.UP, result.getGradeChangedResult());
                lock (_game.servers.world.lockObj)
                {
                    Assert.Equal(2, winner.getParam(World.PARAM_GRADES));
                    Assert.Equal(0, winner.getParam(World.PARAM_STARHONER));
                    Assert.Equal(1, loser.getParam(World.PARAM_GRADES));
                    Assert.Equal(0, loser.getParam(World.PARAM_STARHONER));
                }

                GameRun.tap(WCGGGUIWndBattleResult.instance.wnd.confirmBtn);
                _game.runUntil(() => GameRun.isShown(WCGGGUIWndBattleSettlementGrade.instance.wnd));
                GameRun.tap(WCGGGUIWndBattleSettlementGrade.instance.wnd.btnContinue);
                _game.runUntil(() => GameRun.isShown(WCGGGUIWndBattleSettlementReward.instance.wnd));
                Assert.Equal(2, WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.GRADES]);
            }
        });
    }

    /// <summary>
    /// The ranked window's daily and season grade reward buttons each list the two grades with
    /// their rewards; its ranking button lists the players the server ranks, the higher grade
    /// first.
    /// </summary>
    [Fact]
    public void RankedWindowShowsTheGradeRewardsAndTheRanking()
    {
        GameRun.play(_game =>
        {
            Account champion = _game.createAccountWithLineup("champion", false);
            lock (_game.servers.world.lockObj)
                champion.playerParams[World.PARAM_GRADES] = 2;
            _game.login("climber");
            _game.runUntil(() => GameRun.isShown(WCGGGUIWndMain.instance.wnd));
            GameRun.tap(WCGGGUIWndMain.instance.wnd.btnQualifying);
            _game.runUntil(() => GameRun.isShown(WCGGGUIWndQualifying.instance.wnd));

            GameRun.tap(WCGGGUIWndQualifying.instance.wnd.btnDailyGradeReward);
            _game.runUntil(() => GameRun.isShown(WCGGGUIWndGradeReward.instance.wnd) && 2 == GameRun.shownCells(WCGGGUIWndGradeReward.instance.wnd.monoGrid).Count);
            GameRun.tap(WCGGGUIWndGradeReward.instance.wnd.btnClose);
            _game.runUntil(() => GameRun.isShown(WCGGGUIWndQualifying.instance.wnd));

            GameRun.tap(WCGGGUIWndQualifying.instance.wnd.btnSeasonGradeReward);
            _game.runUntil(() => GameRun.isShown(WCGGGUIWndSeasonGradeReward.instance.wnd) && 2 == GameRun.shownCells(WCGGGUIWndSeasonGradeReward.instance.wnd.monoGrid).Count);
            GameRun.tap(WCGGGUIWndSeasonGradeReward.instance.wnd.btnClose);
            _game.runUntil(() => GameRun.isShown(WCGGGUIWndQualifying.instance.wnd));

            GameRun.tap(WCGGGUIWndQualifying.instance.wnd.btnRanking);
            _game.runUntil(() => GameRun.isShown(WCGGGUIWndRanking.instance.wnd) && 2 == GameRun.shownCells(WCGGGUIWndRanking.instance.wnd.monoGrid).Count);
            Assert.Equal(new[] { "champion", "climber" }, WCGSingleton<WCGSeasonMgr>.instance.rankList.ConvertAll(_r => _r.PlayerName));
        });
    }

    /// <summary>
    /// From the main window, the ranked window's 1v1 match: the player searches (or is matched
    /// at once).
    /// </summary>
    static void _searchRanked(GameRun _game)
    {
        _game.runUntil(() => GameRun.isShown(WCGGGUIWndMain.instance.wnd));
        GameRun.tap(WCGGGUIWndMain.instance.wnd.btnQualifying);
        _game.runUntil(() => GameRun.isShown(WCGGGUIWndQualifying.instance.wnd));
        GameRun.tap(WCGGGUIWndQualifying.instance.wnd.btnFightList[0].btnSelect);
        _game.runUntil(() => EWCGUserClientState.IDLE != _clientState());
    }

    static EWCGUserClientState _clientState()
    {
        return WCGSingleton<WCGPlayerMgr>.instance.playerInfo.playerStateMachine.curState.state;
    }
}
