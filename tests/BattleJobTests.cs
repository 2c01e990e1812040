using System.Collections.Generic;
using Common;
using GarvaFen;
using UnityEngine;
using WCG.Servers;
using Xunit;

/// <summary>
/// The matchmaking and battle job from the program's start (GameRun): from the main scene the
/// ranked window's 1v1 match, the search that the server stand-in fills with a robot when the
/// player is alone, the check-ready, the battle loaded from its tables and started at the server's
/// tick, the battle played from the bar by drags and taps (buildings, soldiers and the hero), the
/// battle's lockstep (the player's operations run when the server relays them), the units acting,
/// the surrender from the battle menu, the server's end and settlement, and back to the main
/// scene.
/// </summary>
[Collection("EngineLoop")]
public class BattleJobTests
{
    [Fact]
    public void RankedMatchAgainstARobotIsPlayedFromTheBarAndEndsInTheSettlement()
    {
        GameRun.play(_game =>
        {
            Account account = _enterBattle(_game, "fighter");
            WCGBattleMgr battle = _AWCGGStageBattle.instance.BattleMgr;
            Assert.IsType<WCGGStageBattleNormal>(_AWCGGStageBattle.instance);
            Assert.Equal(EWCGUserClientState.BATTLE, WCGSingleton<WCGPlayerMgr>.instance.playerInfo.playerStateMachine.curState.state);
            // The player plays group 1 of the dungeon; the robot in group 2 plays the same lineup.
            Assert.Equal(1, battle.SelfTeam.GroupObj.id);
            _AWCGOpponent robot = battle.BattleInfo.GetPlayer(2);
            Assert.True(robot.IsAi);
            Assert.Equal("Robot", robot.playerName);
            Assert.Equal(1000, robot.raceId);

            // The hero card, dragged from the bar onto the player's half, puts up the barracks the
            // hero needs: the server relays it and the battle builds it there, a while later. The
            // hero waits in it; the card takes the news in a frame (a hero's news drops a drag in
            // progress).
            WCGActorHeroMgr.WCGActorHeroInfo hero = battle.SelfTeam.heroMgr[0];
            WCGActorCardMgr.CardProduce soldiers = battle.SelfTeam.CardMgr.GetProduce(100101);
            GameObject heroCard = WCGGGUIWndBattleBar.instance.HeroSubWnd.getItemWithID(100301).wnd.dragOpGo;
            long placedAt = battle._logicTimeMS;
            _game.drag(heroCard, GameRun.screenPoint(8, 8));
            _game.runUntil(() => null != soldiers.ConditionActor && null != hero.actorLogic);
            Assert.True(battle._logicTimeMS > placedAt);
            WCGActorLogic barracks = soldiers.ConditionActor;
            Assert.Same(battle.SelfTeam, barracks.BelongTeam);
            Assert.Equal(8, barracks.CenterPos.x);
            Assert.Equal(8, barracks.CenterPos.z);
            _game.runFor(0.5);

            // Two soldiers ordered there on the soldier card and one taken back: one is raised.
            _game.runUntil(() => null != WCGGGUIWndBattleBar.instance.ArmsSubWnd.getItemWithActorRef(100101));
            WCGGGUIMonoBattleGridActorItem soldierCard = WCGGGUIWndBattleBar.instance.ArmsSubWnd.getItemWithActorRef(100101).wnd;
            // The card's production progress shows only while soldiers are queued.
            Assert.Equal(0f, soldierCard.produceProcessGo.transform.localScale.x);
            GameRun.tap(soldierCard.btnMore);
            GameRun.tap(soldierCard.btnMore);
            _game.runUntil(() => 2 == soldiers.ViewProduceCount);
            _game.runUntil(() => 1f == soldierCard.produceProcessGo.transform.localScale.x, 5);
            GameRun.tap(soldierCard.btnLess);
            _game.runUntil(() => 1 == soldiers.ViewHaveCount && 0 == soldiers.ViewProduceCount);
            _game.runUntil(() => 0f == soldierCard.produceProcessGo.transform.localScale.x, 5);

            // The soldier dragged onto the field walks to the robot's base and destroys it; the
            // hero dragged out of the barracks follows.
            WCGActorLogic robotBase = _actorsOf(battle, 100401).Find(_a => _a.BelongTeam.GroupObj.id == 2);
            _game.drag(soldierCard.dragOpGo, GameRun.screenPoint(10, 13));
            _game.runUntil(() => 0 == soldiers.ViewHaveCount);
            _game.drag(heroCard, GameRun.screenPoint(6, 13));
            _game.runUntil(() => EWCGHeroState.DISPATCHED == hero.heroState);
            _game.runUntil(() => robotBase.IsDeath());

            // The battle menu's surrender (its cooldown is over at the start on this map): the
            // camp loses a second of battle time later, and the server ends the battle.
            GameRun.tap(WCGGGUIWndBattleTopBar.instance.wnd.selfPlayerDate.headBtn);
            _game.runUntil(() => GameRun.isShown(WCGGGUIWndBattleMenu.instance.wnd) && !WCGGGUIWndBattleMenu.instance.wnd.isDisableSurrenderBtn.activeSelf);
            GameRun.tap(WCGGGUIWndBattleMenu.instance.wnd.surrenderBtn);
            _game.runUntil(() => GameRun.isShown(WCGGGUIWndBattleResult.instance.wnd));
            Assert.Equal(EWCGTeamState.LOSE, battle.SelfTeam.TeamState);
            Assert.Equal(EWCGTeamState.WIN, battle.GetTeam(2).TeamState);
            List<string> standing = _standing(battle);
            Assert.DoesNotContain("2:100401@28,28", standing);

            // The server's settlement: a ranked loss takes a star, a lost battle gives 30 silver.
            WCGBattleResultInfo result = WCGSingleton<BattleResultMgr>.instance.BattleResultInfo;
            Assert.Equal(EWCGRoomType.LADDER, result.roomType);
            Assert.Equal(2, result.lstStarNum);
            Assert.Equal(1, result.nowStarNum);
            Assert.Equal(30, result.realAddSilver);
            lock (_game.servers.world.lockObj)
            {
                Assert.Equal(1, account.getParam(World.PARAM_STARHONER));
                Assert.Equal(5030, account.getCurrency((int)EWCGCurrency.SILVER));
            }

            // The settlement's steps: the result, the grade, the rewards, the players; its replay
            // runs the battle again from the operations the server relayed, to the same end; then
            // home.
            _toTheSettlementPlayers(_game);
            GameRun.tap(WCGGGUIWndBattleSettlementOpponent.instance.wnd.btnReplay);
            _game.runUntil(() => _AWCGGStageBattle.instance is WCGGStageBattleReplay && _AWCGGStageBattle.instance.BattleMgr.isBattleStart, 60);
            _game.runUntil(() => GameRun.isShown(WCGGGUIWndBattleResult.instance.wnd), 60);
            Assert.Equal(standing, _standing(_AWCGGStageBattle.instance.BattleMgr));
            GameRun.tap(WCGGGUIWndBattleResult.instance.wnd.confirmBtn);
            _game.runUntil(() => GameRun.isShown(WCGGGUIWndBattleSettlementOpponent.instance.wnd));
            GameRun.tap(WCGGGUIWndBattleSettlementOpponent.instance.wnd.btnComfirm);
            _game.runUntil(() => null == _AWCGGStageBattle.instance && ALGameStageCore.instance.curGameStage == WCGGStageMain.instance && GameRun.isShown(WCGGGUIWndMain.instance.wnd));
            Assert.Equal(EWCGUserClientState.IDLE, WCGSingleton<WCGPlayerMgr>.instance.playerInfo.playerStateMachine.curState.state);
            lock (_game.servers.world.lockObj)
                Assert.Equal((int)EWCGUserState.IDLE, account.actionState);
        });
    }

    /// <summary>
    /// The bar's placements: a building dropped on the robot's half or on the cancel area is
    /// refused, and nothing is sent. The battle's logic runs in each client from the operations
    /// the server relays, each at the battle tick the server stamped it with: two placements of
    /// the card's building dropped at once run in the order the server relayed them (a tick's
    /// operations keep their order): the first is built, and the second finds the building there
    /// and builds nothing.
    /// </summary>
    [Fact]
    public void MisplacedDropsAreRefusedAndRelayedPlacementsRunInTheRelayedOrder()
    {
        GameRun.play(_game =>
        {
            _enterBattle(_game, "builder");
            WCGBattleMgr battle = _AWCGGStageBattle.instance.BattleMgr;
            GameObject barracksCard = WCGGGUIWndBattleBar.instance.BuildingSubWnd.getItemWithID(100301).wnd.dragOpGo;
            _game.drag(barracksCard, GameRun.screenPoint(8, 26));
            Assert.Equal("#*CANNOTBELOCATED", WCGGGUIWndBattleTips.instance.wnd.txtInfoObj.text.text);
            RectTransform cancelArea = WCGGGUIWndBattleDragCancel.instance.wnd.dragBuildingCancelItem.cancelRect;
            _game.drag(barracksCard, GameRun.screenPoint(cancelArea.gameObject));
            _game.runFor(0.5);
            Assert.Empty(_actorsOf(battle, 100301));

            // Both sent (the bar's checks pass: no new notice), before the first comes back.
            _game.drag(barracksCard, GameRun.screenPoint(20, 8));
            _game.drag(barracksCard, GameRun.screenPoint(8, 12));
            Assert.Equal("#*CANNOTBELOCATED", WCGGGUIWndBattleTips.instance.wnd.txtInfoObj.text.text);
            _game.runUntil(() => 1 == _actorsOf(battle, 100301).Count);
            // Both were relayed by now; a few more ticks pass and the second never gets built.
            _game.runFor(0.5);
            WCGActorLogic barracks = Assert.Single(_actorsOf(battle, 100301));
            Assert.Equal(20, barracks.CenterPos.x);
            Assert.Equal(8, barracks.CenterPos.z);
        });
    }

    /// <summary>
    /// The barracks card, tapped, offers its replace button: the replace window lists the cards
    /// of the same tier that the player holds and has not brought (soldier 100102), and the one
    /// tapped takes the soldier card's place in the battle (the server relays the exchange). The
    /// card, dragged onto the player's half, puts up the barracks; a soldier of the new card
    /// ordered there and sent out destroys the robot's base.
    /// </summary>
    [Fact]
    public void ABarCardIsReplacedFromTheReplaceWindow()
    {
        GameRun.play(_game =>
        {
            _enterBattle(_game, "swapper", 100102);
            WCGBattleMgr battle = _AWCGGStageBattle.instance.BattleMgr;
            WCGGGUIMonoBattleGridBuildingItem barracksCard = WCGGGUIWndBattleBar.instance.BuildingSubWnd.getItemWithID(100301).wnd;
            GameRun.tap(barracksCard.btnSelect);
            GameRun.tap(barracksCard.btnReplace);
            _game.runUntil(() => GameRun.isShown(WCGGGUIWndBuildingReplace.instance.wnd));
            WCGGGUIMonoCommonActorItem offered = Assert.Single(GameRun.shownCells(WCGGGUIWndBuildingReplace.instance.wnd.monoRaceArmsGrid));
            GameRun.tap(offered.btnSelect);
            _game.runUntil(() => null != battle.SelfTeam.CardMgr.GetProduce(100102)
                && 100102 == WCGGGUIWndBattleBar.instance.BuildingSubWnd.getItemWithID(100301).ProduceActorRefObj.id);
            Assert.Null(battle.SelfTeam.CardMgr.GetProduce(100101));
            Assert.False(GameRun.isShown(WCGGGUIWndBuildingReplace.instance.wnd));

            WCGActorCardMgr.CardProduce soldiers = battle.SelfTeam.CardMgr.GetProduce(100102);
            _game.drag(barracksCard.dragOpGo, GameRun.screenPoint(8, 8));
            _game.runUntil(() => null != soldiers.ConditionActor && null != WCGGGUIWndBattleBar.instance.ArmsSubWnd.getItemWithActorRef(100102));
            WCGGGUIMonoBattleGridActorItem soldierCard = WCGGGUIWndBattleBar.instance.ArmsSubWnd.getItemWithActorRef(100102).wnd;
            GameRun.tap(soldierCard.btnMore);
            _game.runUntil(() => 1 == soldiers.ViewHaveCount);
            WCGActorLogic robotBase = _actorsOf(battle, 100401).Find(_a => _a.BelongTeam.GroupObj.id == 2);
            _game.drag(soldierCard.dragOpGo, GameRun.screenPoint(10, 13));
            _game.runUntil(() => 1 == _actorsOf(battle, 100102).Count && robotBase.IsDeath());
        });
    }

    /// <summary>
    /// A player with a saved lineup (race 1000, soldier 100101, hero 100201) and 2 ranked stars,
    /// holding the further cards given besides, logs in, opens the ranked window from the main
    /// window, starts the 1v1 match, accepts it at the check-ready (alone, the server fills the
    /// room with a robot) and waits for the battle to start and its bar to show the cards.
    /// </summary>
    internal static Account _enterBattle(GameRun _game, string _name, params long[] _moreCards)
    {
        Account account = _game.createAccountWithLineup(_name, true);
        lock (_game.servers.world.lockObj)
        {
            account.playerParams[World.PARAM_STARHONER] = 2;
            foreach (long cardId in _moreCards)
            {
                ZALSALIO_PlayerCardInfo card = new ZALSALIO_PlayerCardInfo();
                card.setCardId(cardId);
                card.setIsUnLocked(true);
                card.setLevel(1);
                account.cards[cardId] = card;
            }
        }
        _game.login(_name);
        _startRankedMatch(_game);
        WCGGGUIWndBattleBar bar = WCGGGUIWndBattleBar.instance;
        _game.runUntil(() => null != bar.BuildingSubWnd && null != bar.BuildingSubWnd.getItemWithID(100301));
        return account;
    }

    /// <summary>
    /// From the main scene: the ranked window's 1v1 match, accepted at the check-ready, until the
    /// battle has started.
    /// </summary>
    internal static void _startRankedMatch(GameRun _game)
    {
        MatchJobTests._searchRanked(_game);
        MatchJobTests._acceptAndFight(_game, null);
    }

    /// <summary>
    /// From the battle's result: its confirm button, the grade's and the rewards' continue buttons,
    /// until the players' settlement shows.
    /// </summary>
    internal static void _toTheSettlementPlayers(GameRun _game)
    {
        GameRun.tap(WCGGGUIWndBattleResult.instance.wnd.confirmBtn);
        _game.runUntil(() => GameRun.isShown(WCGGGUIWndBattleSettlementGrade.instance.wnd));
        GameRun.tap(WCGGGUIWndBattleSettlementGrade.instance.wnd.btnContinue);
        _game.runUntil(() => GameRun.isShown(WCGGGUIWndBattleSettlementReward.instance.wnd) && WCGGGUIWndBattleSettlementReward.instance.wnd.btnContinue.activeInHierarchy);
        GameRun.tap(WCGGGUIWndBattleSettlementReward.instance.wnd.btnContinue);
        _game.runUntil(() => GameRun.isShown(WCGGGUIWndBattleSettlementOpponent.instance.wnd));
    }

    /// <summary>
    /// The battle's living actors, each as "group:actor@x,z", in order; read once it is over.
    /// </summary>
    static List<string> _standing(WCGBattleMgr _battle)
    {
        List<WCGActorLogic> actors = new List<WCGActorLogic>();
        _battle.GetActorList(actors);
        List<string> standing = actors.FindAll(_a => !_a.IsDeath()).ConvertAll(_a => _a.BelongTeam.GroupObj.id + ":" + _a.ActorRef.id + "@" + _a.CenterPos.x + "," + _a.CenterPos.z);
        standing.Sort();
        return standing;
    }

    /// <summary>
    /// The battle's actors of that id; read once the battle makes no more actors.
    /// </summary>
    static List<WCGActorLogic> _actorsOf(WCGBattleMgr _battle, long _actorId)
    {
        List<WCGActorLogic> actors = new List<WCGActorLogic>();
        _battle.GetActorList(actors);
        return actors.FindAll(_a => _actorId == _a.ActorRef.id);
    }
}
