using Common;
using OBLANOR.p002_MatchOp;
using UnityEngine;
using WCG.Servers;
using Xunit;
using ZALSALIO.p002_MatchOp;
using Peer = CustomBattleJobTests.Peer;

/// <summary>
/// The game modes beside the ranked match, from the program's start (GameRun): the casual match
/// (its button on the main window, the search filled with a robot, the check-ready, the
/// step-by-step draft of the player's lineup in the random cards scene, the confirm, and the battle
/// loaded with the drafted lineup and started), the casual match whose cards are chosen in the
/// match confirmed window (also after a login while confirming) and the equitable arena (a run
/// opened for its cost and its match joined). A second client is a Peer (CustomBattleJobTests).
/// </summary>
[Collection("EngineLoop")]
public class CasualJobTests
{
    /// <summary>
    /// A player with no lineup of its own joins casual match 101; alone, the server fills the room
    /// with a robot. At the confirming step the player takes race 1000, then one of the cards drawn
    /// for each of the two picks (the race's pool: soldier 100101 and hero 100201), confirms, and
    /// the battle starts with the drafted cards.
    /// </summary>
    [Fact]
    public void CasualMatchDraftsTheLineupStepByStepAndStartsTheBattleWithIt()
    {
        GameRun.play(_game =>
        {
            Account account = _game.login("wanderer");
            _searchAndAcceptCasual(_game);

            // The confirming step: the draft's first choice is the race.
            WCGRandomCardsMgr draft = WCGSingleton<WCGRandomCardsMgr>.instance;
            WCGGGUIMonoRandomCardsGrid choices = null;
            _game.runUntil(() => GameRun.isShown(WCGGGUIWndRandomCardsSelect.instance.wnd)
                && GameRun.shownCells(choices = WCGGGUIWndRandomCardsSelect.instance.wnd.selectCards).Count == 1);
            Assert.Equal(EWCGUserClientState.CONFIRMING, WCGSingleton<WCGPlayerMgr>.instance.playerInfo.playerStateMachine.curState.state);
            Assert.Equal(ECardRandSelectStep.SELECTING_RACE, draft.SelectState);
            GameRun.tap(GameRun.shownCells(choices)[0].btn);
            _game.runUntil(() => ECardRandSelectStep.SELECTING_CARD == draft.SelectState && draft.PendingSelectItems.Count == 2);
            Assert.Equal(1000, draft.SelectedRace);

            // Two picks: the first card offered each time; the second pick is offered what is left.
            GameRun.tap(GameRun.shownCells(choices)[0].btn);
            _game.runUntil(() => draft.CurSelectedCards.Count + draft.CurSelectedHeroes.Count == 1 && draft.PendingSelectItems.Count == 1);
            GameRun.tap(GameRun.shownCells(choices)[0].btn);
            _game.runUntil(() => ECardRandSelectStep.FINISHED == draft.SelectState && GameRun.isShown(WCGGGUIWndRandomCardsTeamReady.instance.wnd));
            Assert.Equal(100101, Assert.Single(draft.CurSelectedCards).getActorId());
            Assert.Equal(100201, Assert.Single(draft.CurSelectedHeroes).getActorId());

            GameRun.tap(WCGGGUIWndRandomCardsTeamReady.instance.wnd.btnReady);
            _game.runUntil(() => null != _AWCGGStageBattle.instance && _AWCGGStageBattle.instance.BattleMgr.isBattleStart, 60);
            WCGBattleMgr battle = _AWCGGStageBattle.instance.BattleMgr;
            Assert.NotNull(battle.SelfTeam.CardMgr.GetProduce(100101));
            Assert.Equal(1000, battle.BattleInfo.GetPlayer(1).raceId);
            // the robot plays the drafted lineup
            Assert.True(battle.BattleInfo.GetPlayer(2).IsAi);
            Assert.Equal(1000, battle.BattleInfo.GetPlayer(2).raceId);
            lock (_game.servers.world.lockObj)
                Assert.Equal((int)EWCGUserState.BATTLE, account.actionState);
        });
    }

    /// <summary>
    /// A new player (its own cards, no lineup) joins casual match 102, whose cards are chosen
    /// from the player's own, by its button on the main window; alone, its room gets a robot. The
    /// match confirmed window shows both; its ready is refused (the player's lineup plays its
    /// animation) while the lineup is empty. The player's change button opens the team editor,
    /// where it takes soldier 100101 and hero 100201 and saves; back on the window, its ready
    /// starts the battle with them.
    /// </summary>
    [Fact]
    public void CasualMatchOfOwnCardsIsConfirmedWithTheCardsChosen()
    {
        GameRun.play(_game =>
        {
            Account account = _game.login("chooser");
            _searchAndAcceptCasual(_game, "casualMatchBtn102");
            WCGGGUIMonoMatchToBeConfirmed confirm = null;
            _game.runUntil(() => GameRun.isShown(confirm = WCGGGUIWndMatchToBeConfirmed.instance.wnd)
                && 1 == GameRun.shownCells(confirm.teamMemberGrid).Count && 1 == GameRun.shownCells(confirm.opponentGrid).Count);
            Assert.Equal("chooser", GameRun.shownCells(confirm.teamMemberGrid)[0].teamMemberItem.txtTeamMemberName.text);
            Assert.Equal("1/2", confirm.txtState.text);

            WCGGGUIMonoTeamMemberItem self = GameRun.shownCells(confirm.teamMemberGrid)[0].teamMemberItem;
            GameRun.tap(confirm.btnReady);
            Assert.True(self.aniLineupSelect.isPlaying);

            GameRun.tap(self.btnChange);
            _game.runUntil(() => WCGGGUIWndTeam.instance.isShow);
            GameRun.tap(GameRun.shownCells(WCGGGUIWndTeam.instance.wnd.raceArmsGridList[0])[0].btnSelect);
            GameRun.tap(GameRun.shownCells(WCGGGUIWndTeam.instance.wnd.raceArmsGridList[3])[0].btnSelect);
            GameRun.tap(WCGGGUIWndTeam.instance.wnd.btnSave);
            _game.runUntil(() => !WCGGGUIWndTeam.instance.isShow && GameRun.isShown(confirm)
                && 1 == GameRun.shownCells(self.armsGrid).Count && 1 == GameRun.shownCells(self.hearGrid).Count);

            GameRun.tap(confirm.btnReady);
            _game.runUntil(() => null != _AWCGGStageBattle.instance && _AWCGGStageBattle.instance.BattleMgr.isBattleStart, 60);
            WCGBattleMgr battle = _AWCGGStageBattle.instance.BattleMgr;
            Assert.NotNull(battle.SelfTeam.CardMgr.GetProduce(100101));
            Assert.Equal(100201, Assert.Single(battle.BattleInfo.GetPlayer(1).heroIds).Id);
        });
    }

    /// <summary>
    /// A player confirming casual match 102 on another client (a peer: searched, a robot against
    /// it, accepted) sets its lineup there: a card it does not own is refused, its own are taken.
    /// It logs in here meanwhile: the game comes back to the match confirmed window with that
    /// lineup, whose ready starts the battle.
    /// </summary>
    [Fact]
    public void PlayerLoggingInWhileConfirmingComesBackToTheConfirmation()
    {
        GameRun.play(_game =>
        {
            Account account = _game.createAccountWithLineup("returner", true);
            using (Peer peer = Peer.login(_game, account))
            {
                OBLANOR_002_002_ReqStartCasualMatch start = new OBLANOR_002_002_ReqStartCasualMatch();
                start.setCasualMatch(102);
                peer.send(start);
                peer.waitFor<ZALSALIO_002_004_RetActionState>(_game, _m => (int)EWCGUserState.CHECK_READY == _m.getActionState());
                peer.send(new OBLANOR_002_082_ReqCheckReadyConfirm());
                peer.waitFor<ZALSALIO_002_020_OnMatchConfirmInfoUpdate>(_game);

                Common_Lineup notOwned = new Common_Lineup();
                Common_ActorInfo soldier = new Common_ActorInfo();
                soldier.setActorId(100102);
                notOwned.getActorList().Add(soldier);
                OBLANOR_002_021_ReqChangeLineupOnConfirming change = new OBLANOR_002_021_ReqChangeLineupOnConfirming();
                change.setLineupInfo(notOwned);
                peer.send(change);
                peer.waitFor<ZALSALIO_002_021_RetChangeLineupOnConfirming>(_game, _m => (int)EWCGErrorType.MATCH_SETLINEUP_CARDLINE_INVALID == _m.getErrorCode());
                lock (_game.servers.world.lockObj)
                    change.setLineupInfo(GameMatchOps.lineupOf(account));
                peer.send(change);
                peer.waitFor<ZALSALIO_002_041_OnMatchMemberLineUpdated>(_game);

                _game.submitLogin("returner", "secret");
                WCGGGUIMonoMatchToBeConfirmed confirm = null;
                _game.runUntil(() => GameRun.isShown(confirm = WCGGGUIWndMatchToBeConfirmed.instance.wnd)
                    && 1 == GameRun.shownCells(confirm.teamMemberGrid).Count
                    && 1 == GameRun.shownCells(GameRun.shownCells(confirm.teamMemberGrid)[0].teamMemberItem.armsGrid).Count, 60);
                GameRun.tap(confirm.btnReady);
                _game.runUntil(() => null != _AWCGGStageBattle.instance && _AWCGGStageBattle.instance.BattleMgr.isBattleStart, 60);
                Assert.NotNull(_AWCGGStageBattle.instance.BattleMgr.SelfTeam.CardMgr.GetProduce(100101));
            }
        });
    }

    /// <summary>
    /// At the casual match's confirming step (60 s), the last ten seconds show the countdown,
    /// counting down; at zero it closes.
    /// </summary>
    [Fact]
    public void CasualConfirmingStepCountsDownItsLastSeconds()
    {
        GameRun.play(_game =>
        {
            _game.login("dawdler");
            _searchAndAcceptCasual(_game);
            _game.runUntil(() => GameRun.isShown(WCGGGUIWndRandomCardsTeam.instance.wnd));
            Assert.False(_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCountdownTime>.instance.isEntered);

            _game.runUntil(() => GameRun.isShown(WCGGGUIWndCountdownTime.instance.wnd) && "10" == WCGGGUIWndCountdownTime.instance.wnd.txtTime.text, 60);
            _game.runUntil(() => "9" == WCGGGUIWndCountdownTime.instance.wnd.txtTime.text);
            _game.runUntil(() => !_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCountdownTime>.instance.isEntered);
            Assert.True(GameRun.isShown(WCGGGUIWndRandomCardsTeam.instance.wnd));
        });
    }

    /// <summary>
    /// The arena window from the main window: the normal arena's challenge confirmed (20 gems, no
    /// free challenge), the run's detail shown with no wins, and its match joined: the player
    /// searches the arena's match.
    /// </summary>
    [Fact]
    public void EquitableArenaIsOpenedForItsCostAndItsMatchJoined()
    {
        GameRun.play(_game =>
        {
            Account account = _game.createAccountWithLineup("gladiator", false);
            _game.login("gladiator");
            _game.runUntil(() => GameRun.isShown(WCGGGUIWndMain.instance.wnd));
            GameRun.tap(WCGGGUIWndMain.instance.wnd.equitableArenaBtn);
            _game.runUntil(() => GameRun.isShown(WCGGGUIWndEquitableArena.instance.wnd));
            WCGGGUIMonoEquitableArena arenas = WCGGGUIWndEquitableArena.instance.wnd;
            GameRun.tap(Assert.Single(GameRun.shownCells(arenas.equitableArenaGridMono)).fightBtn);
            _game.runUntil(() => GameRun.isShown(arenas.equitableArenaConfirmFightMono));
            GameRun.tap(arenas.equitableArenaConfirmFightMono.FightBtn);

            _game.runUntil(() => GameRun.isShown(arenas.equitableArenaDetailMono));
            WCGEquitableArenaInfo run = WCGSingleton<WCGEquitableArenaMgr>.instance.CurEquitableArenaInfo;
            Assert.Equal(EWCGEquitableArenaType.EQ_NORMAL, run.EquitableArenaType);
            Assert.True(run.IsStart);
            Assert.Equal(0, run.CurWinNum);
            Assert.Equal(80, WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(EWCGCurrency.GEM));

            GameRun.tap(arenas.equitableArenaDetailMono.contineFightBtn);
            _game.runUntil(() => EWCGUserClientState.SEARCHING == WCGSingleton<WCGPlayerMgr>.instance.playerInfo.playerStateMachine.curState.state);
            Assert.Equal(0, arenas.equitableArenaDetailMono.contineFightBtn.transform.localScale.x);
            lock (_game.servers.world.lockObj)
                Assert.Equal((int)EWCGMatchingType.EQUITABALE_1VS1, account.searchMatchType);
        });
    }

    /// <summary>
    /// From the main window, a casual match button (once it started: by default the casual_match
    /// row 101's) searches the match, and the check-ready is accepted.
    /// </summary>
    static void _searchAndAcceptCasual(GameRun _game, string _button = "casualMatchBtn")
    {
        _game.runUntil(() => GameRun.isShown(WCGGGUIWndMain.instance.wnd));
        WCGGGUIMonoCasualMatchBtn casual = WCGGGUIWndMain.instance.wnd.transform.Find(_button).GetComponent<WCGGGUIMonoCasualMatchBtn>();
        _game.runUntil(() => null != casual.casualRef);
        GameRun.tap(casual.matchBtn);
        _game.runUntil(() => GameRun.isShown(WCGGGUIWndMatchSearchCheckReady.instance.wnd), 60);
        GameRun.tap(WCGGGUIWndMatchSearchCheckReady.instance.wnd.comfirmBrn);
    }
}
