using System.Collections.Generic;
using GarvaFen;
using WCG.Servers;
using Xunit;

/// <summary>
/// The matchmaking and battle job from the program's start (GameRun): from the main scene the
/// ranked window's 1v1 match, the search that the server stand-in fills with a robot when the
/// player is alone, the check-ready, the battle loaded from its tables and started at the server's
/// tick, the battle's lockstep (the player's operations run when the server relays them), the
/// surrender from the battle menu, the server's end and settlement, and back to the main scene.
/// </summary>
[Collection("EngineLoop")]
public class BattleJobTests
{
    [Fact]
    public void RankedMatchAgainstARobotPlaysAnOperationAndEndsInTheSettlement()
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

            // The soldier card's barracks, placed: the server relays it and the battle builds it.
            long placedAt = battle._logicTimeMS;
            WCGActorLogic barracks = _placeBarracks(_game, battle, new DLMapPos(8, 8));
            Assert.Same(battle.SelfTeam, barracks.BelongTeam);
            Assert.True(battle._logicTimeMS > placedAt);

            // The battle menu's surrender (its cooldown is over at the start on this map): the
            // camp loses a second of battle time later, and the server ends the battle.
            GameRun.tap(WCGGGUIWndBattleTopBar.instance.wnd.selfPlayerDate.headBtn);
            _game.runUntil(() => GameRun.isShown(WCGGGUIWndBattleMenu.instance.wnd) && !WCGGGUIWndBattleMenu.instance.wnd.isDisableSurrenderBtn.activeSelf);
            GameRun.tap(WCGGGUIWndBattleMenu.instance.wnd.surrenderBtn);
            _game.runUntil(() => GameRun.isShown(WCGGGUIWndBattleResult.instance.wnd));
            Assert.Equal(EWCGTeamState.LOSE, battle.SelfTeam.TeamState);
            Assert.Equal(EWCGTeamState.WIN, battle.GetTeam(2).TeamState);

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

            // The settlement's steps: the result, the grade, the rewards, the players; then home.
            _toTheSettlementPlayers(_game);
            GameRun.tap(WCGGGUIWndBattleSettlementOpponent.instance.wnd.btnComfirm);
            _game.runUntil(() => null == _AWCGGStageBattle.instance && ALGameStageCore.instance.curGameStage == WCGGStageMain.instance && GameRun.isShown(WCGGGUIWndMain.instance.wnd));
            Assert.Equal(EWCGUserClientState.IDLE, WCGSingleton<WCGPlayerMgr>.instance.playerInfo.playerStateMachine.curState.state);
            lock (_game.servers.world.lockObj)
                Assert.Equal((int)EWCGUserState.IDLE, account.actionState);
        });
    }

    /// <summary>
    /// The battle's logic runs in each client from the operations the server relays, each at the
    /// battle tick the server stamped it with. Two placements of one card's building sent at once
    /// run in the order the server relayed them (a tick's operations keep their order): the first
    /// is built, and the second finds the building there and builds nothing.
    /// </summary>
    [Fact]
    public void OperationsRelayedByTheServerRunInTheOrderItRelayedThem()
    {
        GameRun.play(_game =>
        {
            _enterBattle(_game, "builder");
            WCGBattleMgr battle = _AWCGGStageBattle.instance.BattleMgr;
            WCGActorRefObj barracksRef = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(100301);
            WCGSingleton<WCGBattleInteract>.instance.CreateActorBuilding(new DLMapPos(20, 8), 100101, barracksRef, 1, barracksRef.GetLevelInfo(1), battle.SelfTeam);
            WCGActorLogic barracks = _placeBarracks(_game, battle, new DLMapPos(8, 20));

            // Both were relayed by now; a few more ticks pass and the second never gets built.
            _game.runFor(0.5);
            Assert.Single(_barracksOf(battle));
            Assert.Equal(20, barracks.CenterPos.x);
            Assert.Equal(8, barracks.CenterPos.z);
            Assert.Same(barracks, _barracksOf(battle)[0]);
        });
    }

    /// <summary>
    /// A player with a saved lineup (race 1000, soldier 100101) and 2 ranked stars logs in, opens
    /// the ranked window from the main window, starts the 1v1 match, accepts it at the check-ready
    /// (alone, the server fills the room with a robot) and waits for the battle to start.
    /// </summary>
    internal static Account _enterBattle(GameRun _game, string _name)
    {
        Account account = _game.createAccountWithLineup(_name, false);
        lock (_game.servers.world.lockObj)
            account.playerParams[World.PARAM_STARHONER] = 2;
        _game.login(_name);
        _startRankedMatch(_game);
        return account;
    }

    /// <summary>
    /// From the main scene: the ranked window's 1v1 match, accepted at the check-ready, until the
    /// battle has started.
    /// </summary>
    internal static void _startRankedMatch(GameRun _game)
    {
        _game.runUntil(() => GameRun.isShown(WCGGGUIWndMain.instance.wnd));
        GameRun.tap(WCGGGUIWndMain.instance.wnd.btnQualifying);
        _game.runUntil(() => GameRun.isShown(WCGGGUIWndQualifying.instance.wnd));
        GameRun.tap(WCGGGUIWndQualifying.instance.wnd.btnFightList[0].btnSelect);
        _game.runUntil(() => EWCGUserClientState.SEARCHING == WCGSingleton<WCGPlayerMgr>.instance.playerInfo.playerStateMachine.curState.state);

        _game.runUntil(() => GameRun.isShown(WCGGGUIWndMatchSearchCheckReady.instance.wnd));
        GameRun.tap(WCGGGUIWndMatchSearchCheckReady.instance.wnd.comfirmBrn);
        _game.runUntil(() => null != _AWCGGStageBattle.instance && _AWCGGStageBattle.instance.BattleMgr.isBattleStart, 60);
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
    /// Places the soldier card's barracks as the battle's building placement does, and runs until
    /// the battle (on its own thread) has built it: the card then raises its soldiers there.
    /// </summary>
    static WCGActorLogic _placeBarracks(GameRun _game, WCGBattleMgr _battle, DLMapPos _pos)
    {
        WCGActorRefObj barracksRef = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(100301);
        WCGSingleton<WCGBattleInteract>.instance.CreateActorBuilding(_pos, 100101, barracksRef, 1, barracksRef.GetLevelInfo(1), _battle.SelfTeam);
        WCGActorCardMgr.CardProduce card = _battle.SelfTeam.CardMgr.GetProduce(100101);
        _game.runUntil(() => null != card.ConditionActor);
        return card.ConditionActor;
    }

    /// <summary>
    /// The battle's barracks; read once the battle makes no more actors.
    /// </summary>
    static List<WCGActorLogic> _barracksOf(WCGBattleMgr _battle)
    {
        List<WCGActorLogic> actors = new List<WCGActorLogic>();
        _battle.GetActorList(actors);
        return actors.FindAll(_a => 100301 == _a.ActorRef.id);
    }
}
