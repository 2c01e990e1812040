using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;
using UnityEngine;
using WCG.Servers;
using Xunit;

/// <summary>
/// The tutorial job: a new account's first login enters the first tutorial's battle (a secret
/// level, through the server), whose tutorial window the player taps and drags through; its end is
/// saved on the server as the account's client data and wins the battle. Back on the main view,
/// tutorial 3 leads to the race's choice, whose card the server gives; its last step saves it done.
/// Then the rules it rests on: what the server keeps (tutorials done, the race chosen) decides the
/// tutorials at login, which tutorial is next, the way to its screen, and how a step waits for its
/// trigger.
/// </summary>
[Collection("EngineLoop")]
public class TutorialJobTests
{
    [Fact]
    public void NewAccountPlaysTheFirstTutorialBattleThenChoosesItsRace()
    {
        GameRun.play(_game =>
        {
            // The first login enters the first tutorial's level through the server: a secret
            // level, of no race, with no level after it.
            lock (_game.servers.world.lockObj)
                _game.servers.world.data.clientData.Clear();
            _game.submitLogin("novice", "secret");
            _game.runUntil(() => _AWCGGStageBattle.instance is WCGGStageBattlePVE && _AWCGGStageBattle.instance.BattleMgr.isBattleStart, 60);
            Account account = _game.account("novice");
            WCGPVEInfoMgr pve = WCGSingleton<WCGPVEInfoMgr>.instance;
            Assert.True(pve.curPVELevelInfo.isSecretLevel);
            Assert.Null(pve.curChapterInfo);
            Assert.Null(WCGSingleton<PveAddSceneLocationMgr>.instance.curLocation.race);
            Assert.Equal(EWCGPVEContinueState.NO_NEXT, pve.getContinueState());
            lock (_game.servers.world.lockObj)
                Assert.Equal(1001, account.curPveLevel);

            // The player's base shows the battle's tutorial. Past its greeting, the player drags
            // the barracks from the battle bar onto the map: the level's star is won and the camera
            // goes there; the last step's button ends the tutorial, saved on the server, and wins
            // the battle.
            WCGGGUIAddSceneTutorial battleTutorial = _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTutorial>.instance;
            _game.runUntil(() => null != battleTutorial.CurtutorialWnd && battleTutorial.CurtutorialWnd.isShow);
            WCGGGUIMonoTutorialWnd battleSteps = battleTutorial.CurtutorialWnd.wnd;
            GameRun.tap(battleSteps.stepList[0].nextBtn);
            Assert.True(battleSteps.stepList[1].stepGo.activeInHierarchy);
            WCGGGUIWndBattleBar bar = WCGGGUIWndBattleBar.instance;
            _game.runUntil(() => GameRun.isShown(bar.wnd) && null != bar.BuildingSubWnd.getItemWithID(100301));
            _game.drag(bar.BuildingSubWnd.getItemWithID(100301).wnd.dragOpGo, GameRun.screenPoint(8, 8));
            _game.runUntil(() => battleSteps.stepList[2].stepGo.activeInHierarchy);
            WCGBattleMgr battle = _AWCGGStageBattle.instance.BattleMgr;
            Assert.Equal(new List<int> { 0 }, WCGSingleton<BattlePVEStarMgr>.instance.taskStarIndexList);
            GameRun.tap(battleSteps.stepList[2].nextBtn);
            _game.runUntil(() => GameRun.isShown(WCGGGUIWndBattleResultWithStar.instance.wnd) && _savedDoneIds(_game, account).Contains(2));
            Assert.Equal(EWCGTeamState.WIN, battle.SelfTeam.TeamState);

            // Through the settlement to the main view, where tutorial 3 is due.
            GameRun.tap(WCGGGUIWndBattleResultWithStar.instance.wnd.confirmBtn);
            WCGGGUIMonoBattleSettlementPveGroup pveGroup = WCGGGUIWndBattleSettlementReward.instance.wnd.monoPve;
            _game.runUntil(() => GameRun.isShown(pveGroup));
            GameRun.tap(pveGroup.btnClose);
            WCGGGUIAddSceneOutCombatTutorial tutorialScene = _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneOutCombatTutorial>.instance;
            _game.runUntil(() => null == _AWCGGStageBattle.instance && null != tutorialScene.currentTutorialWnd && tutorialScene.currentTutorialWnd.isShow);
            Assert.Equal(3, WCGSingleton<WCGOutCombatTutorialMgr>.instance.curTutorial.id);
            Assert.True(WCGSingleton<WCGGame>.instance.isInTutorial);
            WCGGGUIMonoTutorialWnd wnd = tutorialScene.currentTutorialWnd.wnd;

            // Its next step opens the race's choice: race 1000's tab, then its fight button.
            GameRun.tap(wnd.stepList[0].nextBtn);
            WCGGGUIWndFirstTimesSelectRace select = WCGGGUIWndFirstTimesSelectRace.instance;
            _game.runUntil(() => GameRun.isShown(select.wnd));
            Assert.False(select.wnd.btnFight.activeSelf);
            GameRun.tap(select.wnd.monoTabList[0].btnSelect);
            GameRun.tap(select.wnd.btnFight);

            // The server keeps the race as the first chosen and gives its card, which the window
            // shows after the race's animation.
            _game.runUntil(() => 1 == GameRun.shownCells(select.wnd.monoItemGrid).Count);
            Assert.Equal(1000, WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.ORIGINAL_SELECT_RACE]);
            lock (_game.servers.world.lockObj)
            {
                Assert.Equal(1000, account.selectedRace);
                Assert.True(account.cards[100102].getIsUnLocked());
            }

            // Closed, the tutorial goes on: its last step marks it done and saves it on the server.
            GameRun.tap(select.wnd.btnClose);
            Assert.True(wnd.stepList[2].stepGo.activeInHierarchy);
            _game.runUntil(() => _savedDoneIds(_game, account).Contains(3) && !GameRun.isShown(select.wnd));
            GameRun.tap(wnd.stepList[2].nextBtn);
            Assert.False(tutorialScene.isEntered);
            Assert.False(WCGSingleton<WCGGame>.instance.isInTutorial);
            Assert.Null(WCGSingleton<WCGOutCombatTutorialMgr>.instance.curTutorial);
        });
    }

    [Fact]
    public void AnAccountWhoseRaceIsChosenIsNotAskedAgainAtLogin()
    {
        GameRun.play(_game =>
        {
            // An account that played the first tutorial (its client data, as GameRun gives it) and
            // chose race 1000 (kept by the server as its original race), whose tutorial 3 was
            // never saved done.
            lock (_game.servers.world.lockObj)
                _game.servers.world.createAccount("veteran", "secret").playerParams[(int)EWCGPlayerParam.ORIGINAL_SELECT_RACE] = 1000;
            _game.login("veteran");
            _game.runFor(1);
            Assert.True(WCGSingleton<WCGOutCombatTutorialMgr>.instance.isTutorialDone(2));
            Assert.False(WCGSingleton<WCGOutCombatTutorialMgr>.instance.isTutorialDone(3));
            Assert.False(_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneOutCombatTutorial>.instance.isEntered);
            Assert.Null(WCGSingleton<WCGOutCombatTutorialMgr>.instance.curTutorial);
        });
    }

    /// <summary>
    /// Reads the tables as the game does at its start, from a patch of the shipped data set whose
    /// tutorial and edge tables hold the given rows and whose tutorial windows are the given ones;
    /// the player's tutorial progress is what the server returns for a new account (none done).
    /// </summary>
    static void _startWithTables(string _tutorialRows, string _edgeRows, string _tutorialWindows)
    {
        GameRun.startMain();

        JsonDocumentOptions options = new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true };
        JsonNode refdata = JsonNode.Parse(File.ReadAllText(Path.Combine(Application.streamingAssetsPath, "refdata/game_refdata.unity3d")), null, options);
        refdata["tutorial"]["fields"]["refList"] = JsonNode.Parse(_tutorialRows);
        refdata["tutorial_edge"]["fields"]["refList"] = JsonNode.Parse(_edgeRows);
        GameRun.writePatch(WCGGameResCore.instance._patchInfo.patchLocalFullPath,
            ("refdata/game_refdata.unity3d", refdata.ToJsonString()), ("gui/tutorial_gui.unity3d", _tutorialWindows));
        WCGGameResCore.instance.init(null);
        GameRun.loadTables();

        WCGSingleton<WCGRemarkSysMgr>.instance.init(EWCGClientDataType.OUT_COMBAT_TUTORIAL, null);
        WCGSingleton<WCGRemarkSysMgr>.instance.initData(EWCGClientDataType.OUT_COMBAT_TUTORIAL, new byte[0]);
        WCGSingleton<WCGOutCombatTutorialMgr>.instance.init();
    }

    /// <summary>
    /// A screen (stage:scene:view) as the tables name it.
    /// </summary>
    static string _node(string _screen)
    {
        string[] names = _screen.Split(':');
        return "{ \"eStageType\": \"" + names[0] + "\", \"eSceneType\": \"" + names[1] + "\", \"eViewType\": \"" + names[2] + "\" }";
    }

    static string _row(long _id, string _conditionType, string _conditionInfo, bool _disabled = false)
    {
        return "{ \"id\": " + _id + ", \"is_disenable\": " + (_disabled ? "true" : "false")
            + ", \"condition_group_obj\": { \"conditionObj\": { \"conditionType\": \"" + _conditionType + "\", \"infoStr\": \"" + _conditionInfo + "\" } }"
            + ", \"tutorial_info\": { \"assetPath\": \"gui/tutorial_gui.unity3d\", \"wndObjName\": \"t" + _id + "\" }"
            + ", \"end_node_id\": " + _node("MAIN:MAIN:DEFAULT") + " }";
    }

    static string _edge(long _id, string _start, string _end)
    {
        return "{ \"id\": " + _id + ", \"start_node_id\": " + _node(_start) + ", \"end_node_id\": " + _node(_end)
            + ", \"tutorial_info\": { \"assetPath\": \"gui/tutorial_gui.unity3d\", \"wndObjName\": \"e" + _id + "\" } }";
    }

    [Fact]
    public void TheNextTutorialIsTheFirstInTableOrderNotDoneWhoseConditionHolds()
    {
        GameRun.asNewProcess(() =>
        {
            // Tutorial 5 waits for tutorial 6; 6 has no condition; 7 is switched off.
            _startWithTables("[ " + _row(5, "TUTORIAL_DONE_TUTORIAL_ID", "6") + ", " + _row(6, "NONE", "") + ", "
                + _row(7, "NONE", "", true) + " ]", "[]", "{}");
            OutCombatTutorialInfo progress = WCGSingleton<WCGRemarkSysMgr>.instance.getTutorialInfo();
            Assert.Equal(6, progress.getReadyTutorial().id);

            progress.setTutorialEnd(6);
            Assert.Equal(5, progress.getReadyTutorial().id);

            progress.setTutorialEnd(5);
            Assert.Null(progress.getReadyTutorial());
            // A switched off tutorial never runs, so what waits on it counts it done.
            Assert.True(WCGSingleton<WCGOutCombatTutorialMgr>.instance.isTutorialDone(7));
        });
    }

    [Fact]
    public void AwayFromItsScreenATutorialLeadsThereTheWayOfFewestScreens()
    {
        GameRun.asNewProcess(() =>
        {
            // main -> shop -> team is two screens; main -> card atlas -> friend -> team is three.
            _startWithTables("[]", "[ " + _edge(1, "MAIN:MAIN:DEFAULT", "MAIN:CARD_ATLAS:DEFAULT") + ", "
                + _edge(2, "MAIN:CARD_ATLAS:DEFAULT", "MAIN:FRIEND:DEFAULT") + ", " + _edge(3, "MAIN:FRIEND:DEFAULT", "MAIN:TEAM:DEFAULT") + ", "
                + _edge(4, "MAIN:MAIN:DEFAULT", "MAIN:SHOP:DEFAULT") + ", " + _edge(5, "MAIN:SHOP:DEFAULT", "MAIN:TEAM:DEFAULT") + ", "
                + _edge(6, "MAIN:TEAM:DEFAULT", "MAIN:MAIN:DEFAULT") + " ]", "{}");
            WCGOutCombatTutorialMgr mgr = WCGSingleton<WCGOutCombatTutorialMgr>.instance;
            WCGTutorialNodeID main = new WCGTutorialNodeID(EWCGUIStageType.MAIN, EWCGUISceneType.MAIN, EWCGUIViewType.DEFAULT);
            WCGTutorialNodeID team = new WCGTutorialNodeID(EWCGUIStageType.MAIN, EWCGUISceneType.TEAM, EWCGUIViewType.DEFAULT);
            WCGTutorialNodeID shop = new WCGTutorialNodeID(EWCGUIStageType.MAIN, EWCGUISceneType.SHOP, EWCGUIViewType.DEFAULT);
            Assert.Equal(new long[] { 4, 5 }, mgr.findPath(main, team).ConvertAll(_e => _e.EdgeRef.id));
            // Back round the circle, and no way out of a screen without edges.
            Assert.Equal(new long[] { 6, 4 }, mgr.findPath(team, shop).ConvertAll(_e => _e.EdgeRef.id));
            Assert.Null(mgr.findPath(new WCGTutorialNodeID(EWCGUIStageType.MAIN, EWCGUISceneType.REPLAY, EWCGUIViewType.DEFAULT), main));
        });
    }

    [Fact]
    public void AStepWaitingForItsTriggerMovesOnOnlyWhenThatTriggerComes()
    {
        GameRun.asNewProcess(() =>
        {
            // The first step waits for the rename to be done; the second ends on its button.
            _startWithTables("[]", "[]", "{ \"t_rename\": { \"type\": \"WCGGGUIMonoTutorialWnd\","
                + " \"children\": [ { \"name\": \"step0\" }, { \"name\": \"step1\", \"children\": [ { \"name\": \"btnNext\" } ] } ],"
                + " \"fields\": { \"stepList\": ["
                + " { \"stepGo\": \"step0\", \"nextBtn\": null, \"triggerType\": \"RENAME_DONE\", \"dragObj\": { \"dragGo\": null } },"
                + " { \"stepGo\": \"step1\", \"nextBtn\": \"step1/btnNext\", \"dragObj\": { \"dragGo\": null } } ] } } }");
            WCGGGUIAddSceneOutCombatTutorial tutorialScene = _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneOutCombatTutorial>.instance;
            WCGBattleTutorialLevelInfo info = new WCGBattleTutorialLevelInfo();
            info.setValue("gui/tutorial_gui.unity3d", "t_rename");
            tutorialScene.showTutorial(info);
            for (int i = 0; i < 20 && !(null != tutorialScene.currentTutorialWnd && tutorialScene.currentTutorialWnd.isShow); ++i)
                EngineLoop.runFrame(0.02f);
            WCGGGUIMonoTutorialWnd wnd = tutorialScene.currentTutorialWnd.wnd;
            Assert.True(wnd.stepList[0].stepGo.activeSelf);

            // Another trigger, or the next button of a step not yet reached, leaves the step.
            WinMsg.SendMsg(WinMsgType.CONTROL_TUROTIAL_SETP, EWCGTutorialTriggerType.FAIL);
            WinMsg.SendMsg(WinMsgType.TUTORIAL_DEAL_NEXT_STEP_BUTTON, 1);
            Assert.True(wnd.stepList[0].stepGo.activeSelf);
            Assert.False(wnd.stepList[1].stepGo.activeSelf);

            WinMsg.SendMsg(WinMsgType.CONTROL_TUROTIAL_SETP, EWCGTutorialTriggerType.RENAME_DONE);
            Assert.False(wnd.stepList[0].stepGo.activeSelf);
            Assert.True(wnd.stepList[1].stepGo.activeSelf);

            // The last step's button ends the tutorial.
            GameRun.tap(wnd.stepList[1].nextBtn);
            Assert.False(tutorialScene.isEntered);
            Assert.False(WCGSingleton<WCGGame>.instance.isInTutorial);
        });
    }

    /// <summary>
    /// The tutorial ids the server keeps done for the account: bit id%64 of word id/64 of the
    /// out-of-combat tutorial client data.
    /// </summary>
    static List<long> _savedDoneIds(GameRun _game, Account _account)
    {
        byte[] data;
        lock (_game.servers.world.lockObj)
        {
            if (!_account.clientData.TryGetValue((int)EWCGClientDataType.OUT_COMBAT_TUTORIAL, out data))
                return new List<long>();
        }
        Common.OutCombatTutorialData saved = new Common.OutCombatTutorialData();
        saved.readPackage(data);
        List<long> ids = new List<long>();
        for (int word = 0; word < saved.getFinishList().Count; ++word)
            for (int bit = 0; bit < 64; ++bit)
                if ((saved.getFinishList()[word] & (1L << bit)) != 0)
                    ids.Add(word * 64 + bit);
        return ids;
    }
}
