using GarvaFen;
using OBLANOR.p002_MatchOp;
using OBLANOR.p010_BattleOp;
using WCG.Servers;
using Xunit;
using ZALSALIO.p002_MatchOp;
using ZALSALIO.p003_NormalOp;
using ZALSALIO.p010_BattleOp;
using Peer = CustomBattleJobTests.Peer;

/// <summary>
/// The matchmaking jobs beside the ranked battle against a robot (BattleJobTests), from the
/// program's start (GameRun): a search cancelled from the match window; a ranked win against a
/// second account matched into the same room (a client of the server stand-in at the protocol
/// level, CustomBattleJobTests.Peer) that surrenders, with its stars and promotion; the penalty
/// for letting a check-ready expire.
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
                WCGBattleMgr battle = _acceptAndFight(_game, peer);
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
    /// A player of grade 2 with no stars loses a ranked battle (its surrender against the robot):
    /// it falls back to grade 1, one star short of its promotion, on the server and in the
    /// settlement.
    /// </summary>
    [Fact]
    public void RankedLossBelowNoStarsDemotesTheLoser()
    {
        GameRun.play(_game =>
        {
            Account account = _game.createAccountWithLineup("faller", false);
            lock (_game.servers.world.lockObj)
                account.playerParams[World.PARAM_GRADES] = 2;
            _game.login("faller");
            _searchRanked(_game);
            _acceptAndFight(_game, null);
            _surrender(_game);
            _game.runUntil(() => GameRun.isShown(WCGGGUIWndBattleResult.instance.wnd));
            WCGBattleResultInfo result = WCGSingleton<BattleResultMgr>.instance.BattleResultInfo;
            Assert.Equal(EWCGGradeChange.DOWN, result.getGradeChangedResult());
            Assert.Equal(1, result.nowGradeNum);
            Assert.Equal(2, result.nowStarNum);
            lock (_game.servers.world.lockObj)
            {
                Assert.Equal(1, account.getParam(World.PARAM_GRADES));
                Assert.Equal(2, account.getParam(World.PARAM_STARHONER));
            }
        });
    }

    /// <summary>
    /// A player who lets a found match's check-ready expire may search no match for the server's
    /// forbidMatchSec: the ranked 1v1 button shows the penalty window with its text and countdown
    /// instead, which its close button closes. A login again is told the seconds left, and the
    /// casual button shows the window, which closes itself at the countdown's end; the player
    /// then searches again.
    /// </summary>
    [Fact]
    public void LettingTheCheckReadyExpireForbidsMatchingUntilThePenaltyEnds()
    {
        GameRun.play(_game =>
        {
            Account account = _game.createAccountWithLineup("leaver", false);
            lock (_game.servers.world.lockObj)
            {
                _game.servers.world.gameServer.matchOps.data.checkReadySec = 1;
                _game.servers.world.gameServer.matchOps.data.forbidMatchSec = 8;
            }
            _game.login("leaver");
            _searchRanked(_game);
            _game.runUntil(() => GameRun.isShown(WCGGGUIWndMatchSearchCheckReady.instance.wnd), 60);
            WCGPGUIWndMes_OneBtn expired = WCGSingleton<WCGPGUIWndMes_OneBtn>.instance;
            _game.runUntil(() => GameRun.isShown(expired.wnd) && WCGSingleton<WCGPlayerMgr>.instance.playerInfo.IsBeForbid);
            GameRun.tap(expired.wnd.btn);
            _game.runUntil(() => !GameRun.isShown(WCGGGUIWndMatch.instance.wnd) && EWCGUserClientState.IDLE == _clientState());

            GameRun.tap(WCGGGUIWndQualifying.instance.wnd.btnFightList[0].btnSelect);
            WCGGGUIMonoForbidMatch forbid = null;
            _game.runUntil(() => GameRun.isShown(forbid = WCGGGUIWndForbidMatch.instance.wnd) && "" != forbid.CountDowntext.text);
            Assert.Equal("You left a match, so you can't search for one until the penalty ends.", forbid.content.text);
            Assert.Matches("^00:00:0[1-8]$", forbid.CountDowntext.text);
            GameRun.tap(forbid.btnClose);
            _game.runUntil(() => !GameRun.isShown(WCGGGUIWndForbidMatch.instance.wnd));
            Assert.Equal(EWCGUserClientState.IDLE, _clientState());

            _game.signOut();
            _game.login("leaver");
            Assert.True(WCGSingleton<WCGPlayerMgr>.instance.playerInfo.IsBeForbid);
            WCGGGUIMonoCasualMatchBtn casual = WCGGGUIWndMain.instance.wnd.transform.Find("casualMatchBtn").GetComponent<WCGGGUIMonoCasualMatchBtn>();
            _game.runUntil(() => null != casual.casualRef);
            GameRun.tap(casual.matchBtn);
            _game.runUntil(() => GameRun.isShown(WCGGGUIWndForbidMatch.instance.wnd));
            // the window's countdown is the client's; the server's end is a real time
            _game.runUntil(() => !GameRun.isShown(WCGGGUIWndForbidMatch.instance.wnd) && World.nowSec() >= account.getParam(World.PARAM_FORBID_LADDER_ENDTIME), 10);
            _searchRanked(_game);
            _game.runUntil(() => GameRun.isShown(WCGGGUIWndMatch.instance.wnd));
            lock (_game.servers.world.lockObj)
                Assert.Equal((int)EWCGUserState.SEARCHING, account.actionState);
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
    /// The ranked window's rule button shows the ranked match's rules (its button's title and
    /// content keys, read as their texts); the rules' close button leaves them for the ranked
    /// window.
    /// </summary>
    [Fact]
    public void RankedWindowShowsItsRules()
    {
        GameRun.play(_game =>
        {
            _game.login("reader");
            _game.runUntil(() => GameRun.isShown(WCGGGUIWndMain.instance.wnd));
            GameRun.tap(WCGGGUIWndMain.instance.wnd.btnQualifying);
            _game.runUntil(() => GameRun.isShown(WCGGGUIWndQualifying.instance.wnd));
            GameRun.tap(WCGGGUIWndQualifying.instance.wnd.monoRuleButton.btnRule);
            _game.runUntil(() => GameRun.isShown(WCGGGUIWndRule.instance.wnd));
            Assert.Equal("Ranked match rules", WCGGGUIWndRule.instance.wnd.txtTitle.text);
            Assert.StartsWith("A ranked win gives a star", WCGGGUIWndRule.instance.wnd.txtContent.text);
            GameRun.tap(WCGGGUIWndRule.instance.wnd.btnClose);
            _game.runUntil(() => !_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneRule>.instance.isEntered);
            Assert.True(GameRun.isShown(WCGGGUIWndQualifying.instance.wnd));
        });
    }

    /// <summary>
    /// The arena window's normal 1v1 match, searched from the main window and accepted: alone,
    /// the player fights a robot.
    /// </summary>
    [Fact]
    public void ArenaNormalMatchIsSearchedAcceptedAndFought()
    {
        GameRun.play(_game =>
        {
            _game.createAccountWithLineup("brawler", false);
            _game.login("brawler");
            _game.runUntil(() => GameRun.isShown(WCGGGUIWndMain.instance.wnd));
            GameRun.tap(WCGGGUIWndMain.instance.wnd.btnArena);
            _game.runUntil(() => GameRun.isShown(WCGGGUIWndArenaFight.instance.wnd));
            GameRun.tap(WCGGGUIWndArenaFight.instance.wnd.btnFightList[0].btnSelect);
            Assert.True(_acceptAndFight(_game, null).BattleInfo.GetPlayer(2).IsAi);
        });
    }

    /// <summary>
    /// The ranked window's 2v2 team button sets up a team: the team window opens with the player
    /// as its owner. A second player, invited by its id, hears the invitation and joins; the
    /// owner's start is refused while that member is not ready; the owner kicks it out.
    /// </summary>
    [Fact]
    public void TeamIsSetUpAndAnInvitedMemberJoinsAndIsKickedOut()
    {
        GameRun.play(_game =>
        {
            Account mate = _game.createAccountWithLineup("mate", false);
            _game.createAccountWithLineup("leader", false);
            using (Peer peer = Peer.login(_game, mate))
            {
                _game.login("leader");
                _game.runUntil(() => GameRun.isShown(WCGGGUIWndMain.instance.wnd));
                GameRun.tap(WCGGGUIWndMain.instance.wnd.btnQualifying);
                _game.runUntil(() => GameRun.isShown(WCGGGUIWndQualifying.instance.wnd));
                GameRun.tap(WCGGGUIWndQualifying.instance.wnd.monoMultiFight.multiQualifyGoList[0].BtnTeamFriend);
                WCGTeamMemberMgr team = WCGSingleton<WCGTeamMemberMgr>.instance;
                _game.runUntil(() => GameRun.isShown(WCGGGUIWndTeamMember.instance.wnd) && 1 == team.TeamMemberList.Count);
                Assert.Equal(2, team.MaxPlayerNum);

                GameRun.tap(WCGGGUIWndTeamMember.instance.wnd.friendInviteListBar.btnInvitePP);
                _game.runUntil(() => GameRun.isShown(WCGGGUIWndInviteByID.instance.wnd));
                WCGGGUIWndInviteByID.instance.wnd.IDText.text = mate.uid.ToString();
                GameRun.tap(WCGGGUIWndInviteByID.instance.wnd.btnConfirm);
                ZALSALIO_002_009_OnMatchInvite invited = peer.waitFor<ZALSALIO_002_009_OnMatchInvite>(_game);
                Assert.Equal("leader", invited.getInviterName());
                peer.send(_join(invited));
                _game.runUntil(() => 2 == team.TeamMemberList.Count);

                GameRun.tap(WCGGGUIWndTeamMember.instance.wnd.btnStart);
                string refused = WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*ErrorType_" + EWCGErrorType.MATCH_TEAMSTARTMATCH_NOT_ALL_READY);
                _game.runUntil(() => refused == WCGGGUIWndCenterTips.instance.wnd.txtInfoObj.text.text);
                Assert.Equal(EWCGUserClientState.IDLE, _clientState());

                GameRun.tap(WCGGGUIWndTeamMember.instance.wnd.teamMemberList[1].btnKick);
                peer.waitFor<ZALSALIO_002_015_OnLeaveMatchTeam>(_game);
                _game.runUntil(() => 1 == team.TeamMemberList.Count);
                lock (_game.servers.world.lockObj)
                    Assert.Equal((int)EWCGUserTeamState.IDLE, mate.teamState);
            }
        });
    }

    /// <summary>
    /// A second player sets up a 2v2 team and invites the player, who agrees in the message: the
    /// team window opens and marks the player ready. The owner, ready too, starts the team's
    /// match, which the player's cancel ends for both; started again, the two alone are filled
    /// up with robots, both accept, and the battle starts with the team in one camp (groups 1
    /// and 5) against the robots; the player's surrender, accepted by the owner, loses it.
    /// </summary>
    [Fact]
    public void InvitedPlayerJoinsATeamWhoseMatchIsFought()
    {
        GameRun.play(_game =>
        {
            Account captain = _game.createAccountWithLineup("captain", false);
            Account recruit = _game.createAccountWithLineup("recruit", false);
            _game.login("recruit");
            using (Peer peer = Peer.login(_game, captain))
            {
                long teamId = _joinPeersTeam(_game, peer, recruit);
                WCGTeamMemberMgr team = WCGSingleton<WCGTeamMemberMgr>.instance;
                Assert.Equal(captain.uid, team.OwnerID);
                peer.waitFor<ZALSALIO_002_028_OnTeamMemberSetReady>(_game, _m => recruit.uid == _m.getUid() && _m.getIsReady());

                OBLANOR_002_018_ReqTeamStartMatch start = _readyAndStart(peer, teamId);
                // the player's cancel ends the team's search, the owner's too; the owner starts again
                _game.runUntil(() => GameRun.isShown(WCGGGUIWndMatch.instance.wnd));
                GameRun.tap(WCGGGUIWndMatch.instance.wnd.btnCancel);
                peer.waitFor<ZALSALIO_002_004_RetActionState>(_game, _m => (int)EWCGUserState.IDLE == _m.getActionState());
                peer.waitFor<ZALSALIO_002_027_OnCanceledSearching>(_game, _m => recruit.uid == _m.getUid());
                _game.runUntil(() => !GameRun.isShown(WCGGGUIWndMatch.instance.wnd) && EWCGUserClientState.IDLE == _clientState());
                peer.send(start);
                WCGBattleMgr battle = _acceptAndFight(_game, peer);
                Assert.Equal(5, battle.SelfTeam.GroupObj.id);
                Assert.Equal("captain", battle.BattleInfo.GetPlayer(1).playerName);
                Assert.True(battle.BattleInfo.GetPlayer(2).IsAi);
                Assert.True(battle.BattleInfo.GetPlayer(6).IsAi);

                // The player's surrender from the battle menu, which the owner accepts: the camp
                // loses.
                _surrenderAccepted(_game, peer);
                Assert.Equal(EWCGTeamState.LOSE, battle.SelfTeam.TeamState);
            }
        });
    }

    /// <summary>
    /// A player who ended season 1 (over, in servers.json) in grade 2 with 1 star, second to
    /// another: the main window's season info balances it and its client picks up the season's
    /// reward; the settlement shows the rank, the rank reward, the grade, the grade reward and
    /// the new season's grade, each closed by its button. The grades start again at grade 1 with
    /// no stars; the rewards are given once (the ranked window's season info gives nothing more).
    /// </summary>
    [Fact]
    public void SeasonEndIsSettledAndItsRewardGivenOnce()
    {
        GameRun.play(_game =>
        {
            Account veteran = _game.createAccountWithLineup("veteran", false);
            Account champion = _game.createAccountWithLineup("champion", false);
            long gems;
            lock (_game.servers.world.lockObj)
            {
                veteran.playerParams[World.PARAM_GRADES] = 2;
                veteran.playerParams[World.PARAM_STARHONER] = 1;
                veteran.battleRecords.Add(_seasonOneRecord(veteran, 1));
                champion.battleRecords.Add(_seasonOneRecord(champion, 2));
                gems = veteran.getCurrency((int)EWCGCurrency.GEM);
            }
            _game.login("veteran");
            WCGGGUIMonoQualifyingSettlement settlement = null;
            _game.runUntil(() => GameRun.isShown(settlement = WCGGGUIWndQualifyingSettlement.instance.wnd) && GameRun.isShown(settlement.monoRankingSettlement));
            Assert.Equal("2", settlement.monoRankingSettlement.txtRanking.text);
            GameRun.tap(settlement.monoRankingSettlement.btnClose);
            Assert.Single(GameRun.shownCells(settlement.monoRankingReward.monoRewardGrid));
            GameRun.tap(settlement.monoRankingReward.btnClose);
            Assert.True(GameRun.isShown(settlement.monoGradeSettlement));
            GameRun.tap(settlement.monoGradeSettlement.btnClose);
            Assert.Single(GameRun.shownCells(settlement.monoGradeReward.monoRewardGrid));
            GameRun.tap(settlement.monoGradeReward.btnClose);
            Assert.True(GameRun.isShown(settlement.monoSeasonReset));
            GameRun.tap(settlement.monoSeasonReset.btnClose);
            _game.runUntil(() => !GameRun.isShown(WCGGGUIWndQualifyingSettlement.instance.wnd));
            Assert.Equal(1, WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.GRADES]);

            GameRun.tap(WCGGGUIWndMain.instance.wnd.btnQualifying);
            _game.runUntil(() => GameRun.isShown(WCGGGUIWndQualifying.instance.wnd));
            _game.runFor(1);
            Assert.False(GameRun.isShown(WCGGGUIWndQualifyingSettlement.instance.wnd));
            lock (_game.servers.world.lockObj)
            {
                Assert.Equal(gems + 30, veteran.getCurrency((int)EWCGCurrency.GEM));
                Assert.Equal(1, veteran.getParam(World.PARAM_GRADES));
                Assert.Equal(0, veteran.getParam(World.PARAM_STARHONER));
            }
        });
    }

    /// <summary>
    /// A ranked battle of season 1 as the server keeps it, which left the account in grade 2
    /// with _stars.
    /// </summary>
    static BattleRecord _seasonOneRecord(Account _account, int _stars)
    {
        ZALSALIO_NormalBattleRecordPlayerInfo player = new ZALSALIO_NormalBattleRecordPlayerInfo();
        player.setUid(_account.uid);
        player.setGrade(2);
        player.setStarHonor(_stars);
        ZALSALIO_NormalBattleRecordCamp camp = new ZALSALIO_NormalBattleRecordCamp();
        camp.addPlayers(player);
        BattleRecord record = new BattleRecord();
        record.endTimeSec = 1700000000;
        record.camps.Add(camp);
        return record;
    }

    /// <summary>
    /// The peer sets up a 2v2 team and invites the player, who agrees in the message: the team
    /// window opens with the two. Gives the team's id.
    /// </summary>
    internal static long _joinPeersTeam(GameRun _game, Peer _peer, Account _recruit)
    {
        OBLANOR_002_007_ReqSetupMatchTeam setup = new OBLANOR_002_007_ReqSetupMatchTeam();
        setup.setMatchType((int)EWCGMatchingType.LABER_2VS2);
        _peer.send(setup);
        _peer.send(new OBLANOR_002_014_ReqQueryMatchTeamInfo());
        long teamId = _peer.waitFor<ZALSALIO_002_014_OnMatchTeamInfoUpdate>(_game).getTeamID();
        OBLANOR_002_008_ReqInvitePlayer invite = new OBLANOR_002_008_ReqInvitePlayer();
        invite.setInvitedUid(_recruit.uid);
        invite.setTeamId(teamId);
        _peer.send(invite);

        _game.runUntil(() => GameRun.isShown(WCGSingleton<WCGPGUIWndMes_TwoBtn>.instance.wnd));
        GameRun.tap(WCGSingleton<WCGPGUIWndMes_TwoBtn>.instance.wnd.rightBtn);
        _game.runUntil(() => GameRun.isShown(WCGGGUIWndTeamMember.instance.wnd) && 2 == WCGSingleton<WCGTeamMemberMgr>.instance.TeamMemberList.Count);
        return teamId;
    }

    /// <summary>
    /// The peer, the team's owner, is ready and starts the team's match; gives the start.
    /// </summary>
    internal static OBLANOR_002_018_ReqTeamStartMatch _readyAndStart(Peer _peer, long _teamId)
    {
        OBLANOR_002_017_ReqSetTeamReady ready = new OBLANOR_002_017_ReqSetTeamReady();
        ready.setTeamId(_teamId);
        ready.setIsReady(true);
        _peer.send(ready);
        OBLANOR_002_018_ReqTeamStartMatch start = new OBLANOR_002_018_ReqTeamStartMatch();
        start.setTeamId(_teamId);
        _peer.send(start);
        return start;
    }

    /// <summary>
    /// The player's surrender from the battle menu, which its team mate (the peer) accepts: runs
    /// until the battle's result shows.
    /// </summary>
    internal static void _surrenderAccepted(GameRun _game, Peer _peer)
    {
        _surrender(_game);
        _peer.waitFor<ZALSALIO_010_031_RetSurrender>(_game);
        OBLANOR_010_032_ReqSetSurrenderAccept accept = new OBLANOR_010_032_ReqSetSurrenderAccept();
        accept.setIsAccept(true);
        _peer.send(accept);
        _game.runUntil(() => GameRun.isShown(WCGGGUIWndBattleResult.instance.wnd));
    }

    /// <summary>
    /// The invited player's yes to an invitation, as its client sends it.
    /// </summary>
    static OBLANOR_002_011_ReqJoinMatchTeam _join(ZALSALIO_002_009_OnMatchInvite _invited)
    {
        OBLANOR_002_011_ReqJoinMatchTeam join = new OBLANOR_002_011_ReqJoinMatchTeam();
        join.setTeamSerial(_invited.getTeamSerialize());
        join.setInviterUID(_invited.getInviterUID());
        join.setIsAccept(true);
        return join;
    }

    /// <summary>
    /// From the main window, the ranked window's 1v1 match: the player searches (or is matched
    /// at once).
    /// </summary>
    internal static void _searchRanked(GameRun _game)
    {
        _game.runUntil(() => GameRun.isShown(WCGGGUIWndMain.instance.wnd));
        GameRun.tap(WCGGGUIWndMain.instance.wnd.btnQualifying);
        _game.runUntil(() => GameRun.isShown(WCGGGUIWndQualifying.instance.wnd));
        GameRun.tap(WCGGGUIWndQualifying.instance.wnd.btnFightList[0].btnSelect);
        _game.runUntil(() => EWCGUserClientState.IDLE != _clientState());
    }

    /// <summary>
    /// At the check-ready the player accepts by its button and the peer, if any, as its client
    /// would, then goes to the battle: runs until the battle started.
    /// </summary>
    internal static WCGBattleMgr _acceptAndFight(GameRun _game, Peer _peer)
    {
        _game.runUntil(() => GameRun.isShown(WCGGGUIWndMatchSearchCheckReady.instance.wnd), 60);
        GameRun.tap(WCGGGUIWndMatchSearchCheckReady.instance.wnd.comfirmBrn);
        if (null != _peer)
        {
            _peer.send(new OBLANOR_002_082_ReqCheckReadyConfirm());
            _peer.waitFor<ZALSALIO_002_004_RetActionState>(_game, _m => (int)EWCGUserState.BATTLE == _m.getActionState());
            _peer.send(new OBLANOR_010_001_ReqEnterBattle());
        }
        _game.runUntil(() => null != _AWCGGStageBattle.instance && _AWCGGStageBattle.instance.BattleMgr.isBattleStart, 60);
        return _AWCGGStageBattle.instance.BattleMgr;
    }

    /// <summary>
    /// In the battle, the battle menu's surrender.
    /// </summary>
    internal static void _surrender(GameRun _game)
    {
        GameRun.tap(WCGGGUIWndBattleTopBar.instance.wnd.selfPlayerDate.headBtn);
        _game.runUntil(() => GameRun.isShown(WCGGGUIWndBattleMenu.instance.wnd) && !WCGGGUIWndBattleMenu.instance.wnd.isDisableSurrenderBtn.activeSelf);
        GameRun.tap(WCGGGUIWndBattleMenu.instance.wnd.surrenderBtn);
    }

    static EWCGUserClientState _clientState()
    {
        return WCGSingleton<WCGPlayerMgr>.instance.playerInfo.playerStateMachine.curState.state;
    }
}
