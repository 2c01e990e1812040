using UnityEngine;
using WCG.Servers;
using Xunit;

/// <summary>
/// The game modes beside the ranked match, from the program's start (GameRun): the casual match
/// (its button on the main window, the search filled with a robot, the check-ready, the
/// step-by-step draft of the player's lineup in the random cards scene, the confirm, and the battle
/// loaded with the drafted lineup and started) and the equitable arena (a run opened for its cost
/// and its match joined).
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
    /// From the main window, the casual match button (once it started: the casual_match row 101)
    /// searches the match, and the check-ready is accepted.
    /// </summary>
    static void _searchAndAcceptCasual(GameRun _game)
    {
        _game.runUntil(() => GameRun.isShown(WCGGGUIWndMain.instance.wnd));
        WCGGGUIMonoCasualMatchBtn casual = WCGGGUIWndMain.instance.wnd.transform.Find("casualMatchBtn").GetComponent<WCGGGUIMonoCasualMatchBtn>();
        _game.runUntil(() => null != casual.casualRef);
        GameRun.tap(casual.matchBtn);
        _game.runUntil(() => GameRun.isShown(WCGGGUIWndMatchSearchCheckReady.instance.wnd), 60);
        GameRun.tap(WCGGGUIWndMatchSearchCheckReady.instance.wnd.comfirmBrn);
    }
}
