using System.Collections.Generic;
using Common;
using WCG.Servers;
using Xunit;

/// <summary>
/// The PVE (story) job from the program's start (GameRun): from the main scene the PVE button
/// opens the races, race 1000 its chapters, a level its details, whose fight button asks the
/// server to enter it. The battle runs in the client alone (no battle server), the enemy played by
/// the client's auto battle; the player's building, dragged from the battle bar, completes the
/// level's battle task, which wins its star, and its soldiers, fighting the enemy's, destroy the
/// enemy's base, which wins the battle. The client commits the level; the server keeps the star, gives the
/// first pass's rewards and sends the result; the settlement shows it and leads back to the
/// chapter, the level passed and the next one open; the level icons show their states (locked,
/// selected, passed, open). Then the rules it rests on: the levels passed come back at login and a
/// chapter's star reward is taken once. (A secret level, of no race, is the first tutorial's:
/// TutorialJobTests.)
/// </summary>
[Collection("EngineLoop")]
public class PveJobTests
{
    [Fact]
    public void StoryLevelIsWonWithItsStarAndOpensTheNext()
    {
        GameRun.play(_game =>
        {
            Account account = _login(_game, "story", 0);
            WCGBattleMgr battle = enterLevel101(_game);
            Assert.False(_AWCGGStageBattle.instance.IsNetwork);
            lock (_game.servers.world.lockObj)
                Assert.Equal(101, account.curPveLevel);

            // The enemy is the client's AI, under the uid the level gave it (the account's next):
            // its auto battle builds its soldier's barracks and raises a soldier there, kept for
            // the defence.
            WCGBattleTeam enemy = battle.GetTeam(2);
            Assert.True(enemy.Player.IsAi);
            Assert.Equal(account.uid + 1, enemy.Player.uid);
            WCGActorCardMgr.CardProduce enemySoldiers = enemy.CardMgr.GetProduce(100101);
            _game.runUntil(() => null != enemySoldiers.ConditionActor && 1 == enemySoldiers.RealHaveCount);

            // The auto resurrect bar's switch on, the player drags the barracks from the bar onto
            // its half (the level's battle task done, its star won), then sends three soldiers
            // raised there onto the field. Near the enemy's barracks, the enemy sends its soldier
            // out: it dies fighting, as does one of the player's, which is ordered again. The others
            // fight their way to the enemy's base, the base destroyed, the enemy team loses and the
            // battle is won.
            GameRun.tap(WCGGGUIWndBattleAutoResurrectActorBar.instance.wnd.autoResurrectActorBtn);
            winLevel(_game, battle);
            Assert.Equal(EWCGTeamState.WIN, battle.SelfTeam.TeamState);
            Assert.Equal(EWCGTeamState.LOSE, enemy.TeamState);
            WCGActorCardMgr.CardProduce soldiers = battle.SelfTeam.CardMgr.GetProduce(100101);
            Assert.Equal(0, enemySoldiers.BattleCount);
            Assert.Equal(1, soldiers.ViewHaveCount + soldiers.ViewProduceCount);
            Assert.Equal(new List<int> { 0 }, WCGSingleton<BattlePVEStarMgr>.instance.taskStarIndexList);
            lock (_game.servers.world.lockObj)
            {
                Assert.Equal(1, account.pveLevelStars[101]);
                Assert.Equal(5100, account.getCurrency((int)EWCGCurrency.SILVER));
            }

            // The settlement: the first pass's 100 silver, then the way on (the next level).
            GameRun.tap(WCGGGUIWndBattleResultWithStar.instance.wnd.confirmBtn);
            WCGGGUIMonoBattleSettlementPveGroup pveGroup = WCGGGUIWndBattleSettlementReward.instance.wnd.monoPve;
            _game.runUntil(() => GameRun.isShown(pveGroup));
            Assert.Equal(100, WCGSingleton<BattleResultMgr>.instance.BattleResultInfo.realAddSilver);
            Assert.True(pveGroup.btnNextLevel.activeSelf);
            GameRun.tap(pveGroup.btnClose);

            // Back at the chapter: level 101 passed with its star, 102 open.
            _game.runUntil(() => null == _AWCGGStageBattle.instance && GameRun.isShown(WCGGGUIWndNewPVEChapter.instance.wnd));
            Assert.True(_levelIcon(101).starGO[0].activeSelf);
            Assert.False(_levelIcon(101).starGO[1].activeSelf);
            Assert.Equal(WCGPVEFightLevelState.PASS, WCGSingleton<WCGPVEInfoMgr>.instance.getPVELevelInfo(101).state);
            Assert.Equal(WCGPVEFightLevelState.CHALLENGE, WCGSingleton<WCGPVEInfoMgr>.instance.getPVELevelInfo(102).state);
            lock (_game.servers.world.lockObj)
            {
                Assert.Equal(0, account.curPveLevel);
                Assert.Equal((int)EWCGUserState.IDLE, account.actionState);
            }
        });
    }

    /// <summary>
    /// A player who passed level 101 (with its star) in an earlier session finds it passed and 102
    /// open; the chapter's star reward (one star) is taken from the chapter's reward button, once:
    /// the server keeps a bit per reward taken, which the client reads.
    /// </summary>
    [Fact]
    public void LevelsPassedComeBackAtLoginAndAChapterStarRewardIsTakenOnce()
    {
        GameRun.play(_game =>
        {
            Account account = _login(_game, "returning", 1);
            Assert.Equal(1, WCGSingleton<WCGPVEInfoMgr>.instance.getPVELevelInfo(101).starNum);
            Assert.Equal(WCGPVEFightLevelState.CHALLENGE, WCGSingleton<WCGPVEInfoMgr>.instance.getPVELevelInfo(102).state);
            _openChapter(_game);
            Assert.True(_levelIcon(101).clearanceGO[0].activeSelf && _levelIcon(102).unlockButNotClearanceGO[0].activeSelf);
            Assert.False(_levelIcon(101).unlockButNotClearanceGO[0].activeSelf || _levelIcon(102).lockGO[0].activeSelf);
            WCGGGUIMonoNewPVEChapterPageReward reward = WCGGGUIWndNewPVEChapter.instance.wnd.chapterReward;
            Assert.Equal("1/6", reward.starNum.text);
            Assert.True(reward.redTip.rectRedTip.gameObject.activeSelf);

            GameRun.tap(reward.clickBtn);
            _game.runUntil(() => !reward.redTip.rectRedTip.gameObject.activeSelf);
            WCGPVEChapterInfo chapter = WCGSingleton<WCGPVEInfoMgr>.instance.getPVERaceInfo(1000).getChaperInfo(1);
            Assert.True(chapter.isStarRewardTokenByIndex(0));
            // Taken, the button only shows the rewards: nothing more is asked for or given.
            GameRun.tap(reward.clickBtn);
            _game.runFor(0.5);
            lock (_game.servers.world.lockObj)
            {
                Assert.Equal(1, account.pveChapterRewards[1]);
                Assert.Equal(110, account.getCurrency((int)EWCGCurrency.GEM));
            }
        });
    }

    /// <summary>
    /// From the main window, level 101 of chapter 1 (of a player who passed none: 102 locked)
    /// selected and entered from its details; gives its battle, started.
    /// </summary>
    internal static WCGBattleMgr enterLevel101(GameRun _game)
    {
        _openChapter(_game);
        Assert.True(_levelIcon(102).lockGO[0].activeSelf);
        GameRun.tap(_levelIcon(101).clickBtn);
        Assert.True(_levelIcon(101).selectedGO[0].activeSelf);
        _game.runUntil(() => GameRun.isShown(WCGGGUIWndNewPVEChapter.instance.wnd.levelDetails));
        GameRun.tap(WCGGGUIWndNewPVEChapter.instance.wnd.levelDetails.comfirmBtn);
        _game.runUntil(() => _AWCGGStageBattle.instance is WCGGStageBattlePVE && _AWCGGStageBattle.instance.BattleMgr.isBattleStart, 60);
        return _AWCGGStageBattle.instance.BattleMgr;
    }

    /// <summary>
    /// The player's barracks dragged from the bar onto its half: the level's battle task done;
    /// then three soldiers ordered there and dragged onto the field fight their way to the enemy's
    /// base and destroy it: the battle won, its result shown.
    /// </summary>
    internal static void winLevel(GameRun _game, WCGBattleMgr _battle)
    {
        WCGGGUIWndBattleBar bar = WCGGGUIWndBattleBar.instance;
        _game.runUntil(() => null != bar.BuildingSubWnd && null != bar.BuildingSubWnd.getItemWithID(100301));
        _game.drag(bar.BuildingSubWnd.getItemWithID(100301).wnd.dragOpGo, GameRun.screenPoint(8, 8));
        _game.runUntil(() => 1 == WCGSingleton<BattlePVEStarMgr>.instance.taskStarIndexList.Count);
        Assert.Equal(EWCGTeamState.FIGHTING, _battle.SelfTeam.TeamState);
        _game.runUntil(() => null != bar.ArmsSubWnd.getItemWithActorRef(100101));
        WCGGGUIMonoBattleGridActorItem soldierCard = bar.ArmsSubWnd.getItemWithActorRef(100101).wnd;
        for (int i = 0; i < 3; i++)
            GameRun.tap(soldierCard.btnMore);
        _game.runUntil(() => 3 == _battle.SelfTeam.CardMgr.GetProduce(100101).ViewHaveCount);
        for (int i = 0; i < 3; i++)
            _game.drag(soldierCard.dragOpGo, GameRun.screenPoint(10, 13));
        _game.runUntil(() => GameRun.isShown(WCGGGUIWndBattleResultWithStar.instance.wnd));
    }

    /// <summary>
    /// The server's account of a player whose tutorial on the main view is done and who passed
    /// level 101 with _stars stars (none: not passed).
    /// </summary>
    internal static Account storyPlayer(GameRun _game, string _name, int _stars)
    {
        lock (_game.servers.world.lockObj)
        {
            Account account = _game.servers.world.createAccount(_name, "secret");
            OutCombatTutorialData done = new OutCombatTutorialData();
            done.addFinishList(1L << 2 | 1L << 3);
            account.clientData[(int)EWCGClientDataType.OUT_COMBAT_TUTORIAL] = done.makePackage();
            if (_stars > 0)
                account.pveLevelStars[101] = _stars;
            return account;
        }
    }

    /// <summary>
    /// Logs in a player of storyPlayer and waits for the main window.
    /// </summary>
    static Account _login(GameRun _game, string _name, int _stars)
    {
        storyPlayer(_game, _name, _stars);
        Account player = _game.login(_name);
        _game.runUntil(() => GameRun.isShown(WCGGGUIWndMain.instance.wnd));
        return player;
    }

    /// <summary>
    /// The main window's PVE button, then race 1000's entry: its chapter 1.
    /// </summary>
    static void _openChapter(GameRun _game)
    {
        GameRun.tap(WCGGGUIWndMain.instance.wnd.btnPVE);
        _game.runUntil(() => GameRun.isShown(WCGGGUIWndNewPVE.instance.wnd));
        GameRun.tap(WCGGGUIWndNewPVE.instance.wnd.raceItemList[0].clickBtn);
        _game.runUntil(() => GameRun.isShown(WCGGGUIWndNewPVEChapter.instance.wnd));
    }

    /// <summary>
    /// The level's icon on the chapter page shown (by its name).
    /// </summary>
    static WCGGGUIMonoNewPVEChapterPageLevel _levelIcon(long _levelId)
    {
        string name = WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*pve_level_" + _levelId);
        foreach (WCGGGUIMonoNewPVEChapterPageLevel icon in WCGGGUIWndNewPVEChapter.instance.wnd.GetComponentsInChildren<WCGGGUIMonoNewPVEChapterPageLevel>(false))
        {
            if (icon.levelName.text == name)
                return icon;
        }
        return null;
    }
}
