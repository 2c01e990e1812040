using System.Collections.Generic;
using WCG.Servers;
using Xunit;

/// <summary>
/// The grow-up and achievement job from the program's start against the server stand-in: the
/// main bar's achievement button opens the growth road on the stage the server names, whose reward
/// is taken once; the achievement tab lists the achievements at the steps and counts the server keeps; a finished
/// step's reward is claimed, and the achievement goes on to its next step.
/// </summary>
[Collection("EngineLoop")]
public class AchievementJobTests
{
    [Fact]
    public void AchievementsAreListedFromTheServerAndAFinishedStepsRewardIsClaimed()
    {
        GameRun.play(_game =>
        {
            Account account = _game.login("achiever");
            long silver = WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(EWCGCurrency.SILVER);
            long gems = WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(EWCGCurrency.GEM);

            // The growth road opens on the server's stage, with that stage's task.
            GameRun.tap(WCGGGUIWndMainLeftBar.instance.wnd.btnAchievement);
            _game.runUntil(() => WCGGGUIWndGrowUpProgress.instance.isShow);
            Assert.Equal(1, WCGSingleton<LANRARIAGrowUpProgressMgr>.instance.CurProgressInfo.Level);
            Assert.Single(GameRun.shownCells(WCGGGUIWndGrowUpProgress.instance.wnd.monoTaskGrid));

            // The stage's reward (10 gems) is taken: its button gives way to the fetched mark.
            WCGGGUIMonoGrowUpProgress growth = WCGGGUIWndGrowUpProgress.instance.wnd;
            GameRun.tap(growth.goLevelRewardFetch);
            _game.runUntil(() => growth.goLevelRewardFetched.activeSelf
                && gems + 10 == WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(EWCGCurrency.GEM));
            Assert.False(growth.goLevelRewardFetch.activeSelf);
            Assert.True(WCGSingleton<LANRARIAGrowUpProgressMgr>.instance.CurProgressInfo.IsFetched);
            lock (_game.servers.world.lockObj)
                Assert.Equal(new List<long> { 1 }, account.growthRewardsTaken);

            // Achievement 1 is on step 1, whose count (1 of 1) is reached: its reward waits.
            GameRun.tap(WCGGGUIWndGrowUpAndAchieve.instance.wnd.topTabMonoList[1].btnSelect);
            _game.runUntil(() => WCGGGUIWndAchieve.instance.isShow);
            Assert.False(WCGGGUIWndGrowUpProgress.instance.isShow);
            List<WCGGGUIMonoAchievementContentItem> rows = GameRun.shownCells(WCGGGUIWndAchieve.instance.wnd.monoItemGrid);
            WCGGGUIMonoAchievementContentItem row = Assert.Single(rows);
            Assert.Equal("#*achieve_1_1", row.txtName.text);
            Assert.Equal("1/1", row.txtProcess.text);
            Assert.True(row.goFinishedNotFetch.activeSelf);
            Assert.False(row.goNoFinish.activeSelf);

            // Claimed: the server gives step 1's reward and moves on to step 2 (1 of 5).
            GameRun.tap(row.goFinishedNotFetch);
            _game.runUntil(() => row.goNoFinish.activeSelf);
            Assert.Equal("#*achieve_1_2", row.txtName.text);
            Assert.Equal("1/5", row.txtProcess.text);
            Assert.False(row.goFinishedNotFetch.activeSelf);
            Assert.Equal(silver + 100, WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(EWCGCurrency.SILVER));
            Assert.Equal(10, WCGSingleton<WCGAchieveMgr>.instance.getAllAchievePoint());
        });
    }

    /// <summary>
    /// The last step, once claimed, stays the achievement's step and shows as fetched, with its
    /// points counted.
    /// </summary>
    [Fact]
    public void TheLastStepClaimedShowsAsFetched()
    {
        GameRun.play(_game =>
        {
            lock (_game.servers.world.lockObj)
            {
                Account account = _game.servers.world.createAccount("veteran", "secret");
                account.achieves[0].setCurStep(2);
                account.achieves[0].setCurCounter(5);
            }
            _game.login("veteran");
            long gems = WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(EWCGCurrency.GEM);
            GameRun.tap(WCGGGUIWndMainLeftBar.instance.wnd.btnAchievement);
            _game.runUntil(() => WCGGGUIWndGrowUpProgress.instance.isShow);
            GameRun.tap(WCGGGUIWndGrowUpAndAchieve.instance.wnd.topTabMonoList[1].btnSelect);
            _game.runUntil(() => WCGGGUIWndAchieve.instance.isShow);
            WCGGGUIMonoAchievementContentItem row = Assert.Single(GameRun.shownCells(WCGGGUIWndAchieve.instance.wnd.monoItemGrid));
            Assert.Equal("5/5", row.txtProcess.text);

            GameRun.tap(row.goFinishedNotFetch);
            _game.runUntil(() => row.goFetched.activeSelf);
            Assert.Equal("#*achieve_1_2", row.txtName.text);
            Assert.False(row.goFinishedNotFetch.activeSelf);
            _game.runUntil(() => gems + 10 == WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(EWCGCurrency.GEM));
            Assert.Equal(30, WCGSingleton<WCGAchieveMgr>.instance.getAllAchievePoint());
        });
    }

    /// <summary>
    /// A player back on a new day gets the day's tasks at login; a story level won counts the
    /// battle played and the battle won for those tasks and for the achievement, and is the day's
    /// first win. Task 2's reward (its active score) opens the task window's activity box, whose
    /// reward is taken.
    /// </summary>
    [Fact]
    public void AWonBattleCountsTheDaysTasksAndTheAchievementAndItsActiveScoreOpensTheBox()
    {
        GameRun.play(_game =>
        {
            Account account = PveJobTests.storyPlayer(_game, "player", 0);
            lock (_game.servers.world.lockObj)
                account.taskDay = GamePlayerOps.today() - 1;
            _game.login("player");
            WCGTaskMgr tasks = WCGSingleton<WCGTaskMgr>.instance;
            Assert.Equal(new long[] { 1, 2 }, tasks.taskList.ConvertAll(_t => _t.refData.id));
            Assert.False(tasks.checkHasReachTask());
            Assert.Equal(EWCGDailyFirstWinState.NO_FINISHED, WCGSingleton<WCGClientTimeRefrshEventMgr>.instance.DailyFirstWinInfo.State);

            PveJobTests.winLevel(_game, PveJobTests.enterLevel101(_game));
            _game.runUntil(() => 2 == tasks.getFinishTaskNum() && 2 == WCGSingleton<WCGAchieveMgr>.instance.getAchimentInfo(1).Counter);
            _game.runUntil(() => EWCGDailyFirstWinState.FINISHED == WCGSingleton<WCGClientTimeRefrshEventMgr>.instance.DailyFirstWinInfo.State);

            // Back home through the settlement, the chapter and the races.
            GameRun.tap(WCGGGUIWndBattleResultWithStar.instance.wnd.confirmBtn);
            _game.runUntil(() => GameRun.isShown(WCGGGUIWndBattleSettlementReward.instance.wnd.monoPve));
            GameRun.tap(WCGGGUIWndBattleSettlementReward.instance.wnd.monoPve.btnClose);
            _game.runUntil(() => GameRun.isShown(WCGGGUIWndNewPVEChapter.instance.wnd));
            GameRun.tap(WCGGGUIWndNewPVEChapter.instance.wnd.backBtn);
            _game.runUntil(() => GameRun.isShown(WCGGGUIWndNewPVE.instance.wnd));
            GameRun.tap(WCGGGUIWndNewPVE.instance.wnd.backBtn);
            _game.runUntil(() => GameRun.isShown(WCGGGUIWndMainRightBar.instance.wnd));

            // Task 2 (a battle played) gives 100 active score: the first box is reached and taken.
            GameRun.tap(WCGGGUIWndMainRightBar.instance.wnd.btnTask);
            _game.runUntil(() => WCGGGUIWndDailyTask.instance.isShow);
            WCGGGUIMonoTaskItem played = GameRun.shownCells(WCGGGUIWndDailyTask.instance.wnd.monoTaskGrid).Find(_r => _r.btnGetReward.activeSelf && "#*task_2" == _r.monoTaskInfo.txtTaskName.text);
            GameRun.tap(played.btnGetReward);
            _game.runUntil(() => WCGSingleton<WCGTaskMgr>.instance.checkHasActiveBoxReward());
            long gems = WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(EWCGCurrency.GEM);
            GameRun.tap(WCGGGUIWndDailyTask.instance.wnd.monoTaskActive.monoActiveBox.btnSelect);
            _game.runUntil(() => 1 == tasks.fetchedNum && gems + 20 == WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(EWCGCurrency.GEM));
            Assert.False(tasks.checkHasActiveBoxReward());
            lock (_game.servers.world.lockObj)
            {
                Assert.Equal(1, account.taskActiveBoxFetched);
                Assert.Equal(2, account.achieves[0].getCurCounter());
                Assert.Equal(GamePlayerOps.today(), account.firstWinDay);
            }
        });
    }

    /// <summary>
    /// Past the table's boxes (100 and 200) the boxes go on by the last step (100): with three
    /// taken, the task window's bar runs from the third's 200 to the fourth's 300, also when
    /// opened again.
    /// </summary>
    [Fact]
    public void ActiveBoxesPastTheTableGoOnByTheLastStep()
    {
        GameRun.play(_game =>
        {
            lock (_game.servers.world.lockObj)
            {
                Account account = _game.servers.world.createAccount("keen", "secret");
                account.taskActiveBoxFetched = 3;
                account.currencies[(int)EWCGCurrency.ACTIVE_SCORE] = 250;
            }
            _game.login("keen");
            for (int i = 0; i < 2; i++)
            {
                GameRun.tap(WCGGGUIWndMainRightBar.instance.wnd.btnTask);
                _game.runUntil(() => WCGGGUIWndDailyTask.instance.isShow);
                _game.runFor(1);
                Assert.Equal("50/100", WCGGGUIWndDailyTask.instance.wnd.monoTaskActive.txtActiveProgerss.text);
                GameRun.tap(WCGGGUIWndDailyTask.instance.wnd.btnClose);
                _game.runUntil(() => !WCGGGUIWndDailyTask.instance.isShow);
            }
        });
    }

    /// <summary>
    /// A player back on a new day is told of the day's tasks in the main scene's new-task notice;
    /// once it is closed, the main scene's notices go on.
    /// </summary>
    [Fact]
    public void TheDaysNewTasksShowInTheMainScenesNotice()
    {
        GameRun.play(_game =>
        {
            _game.servers.world.data.dailyTasks = new List<long> { 2, 3 };
            lock (_game.servers.world.lockObj)
                _game.servers.world.createAccount("returner", "secret").taskDay = GamePlayerOps.today() - 1;
            _game.login("returner");
            _game.runUntil(() => WCGGGUIWndNewTaskNotice.instance.isShow);
            WCGGGUIMonoNewTaskNotice notice = WCGGGUIWndNewTaskNotice.instance.wnd;
            Assert.Equal(new List<string> { "#*task_2", "#*task_3" }, GameRun.shownCells(notice.monoTaskGrid).ConvertAll(_r => _r.txtTaskName.text));

            GameRun.tap(notice.btnClose);
            _game.runUntil(() => !WCGGGUIWndNewTaskNotice.instance.isShow);
            bool idle = false;
            _game.runUntil(() => { WCGSingleton<WCGUINoticeMgr>.instance.checkDone(() => idle = true); return idle; });
        });
    }

    /// <summary>
    /// A task not begun is switched from its row: the day's free switch is confirmed, the task
    /// offered (the first of the table the player holds none of) is taken in its place. A new
    /// task the player may take is then taken from the window's button.
    /// </summary>
    [Fact]
    public void ADailyTaskIsSwitchedForTheOneOfferedAndANewOneTaken()
    {
        GameRun.play(_game =>
        {
            Account account;
            lock (_game.servers.world.lockObj)
            {
                account = _game.servers.world.createAccount("switcher", "secret");
                account.taskDay = GamePlayerOps.today() - 1;
                account.playerParams[(int)EWCGPlayerParam.NEW_TASK_NUM] = 1;
            }
            _game.login("switcher");
            GameRun.tap(WCGGGUIWndMainRightBar.instance.wnd.btnTask);
            _game.runUntil(() => WCGGGUIWndDailyTask.instance.isShow);
            List<WCGGGUIMonoTaskItem> rows = GameRun.shownCells(WCGGGUIWndDailyTask.instance.wnd.monoTaskGrid);
            Assert.Equal(2, rows.Count);

            GameRun.tap(rows[1].btnReplace);
            _game.runUntil(() => WCGGGUIWndTaskReplaceTimesCheck.instance.isShow);
            GameRun.tap(WCGGGUIWndTaskReplaceTimesCheck.instance.wnd.rightBtn);
            _game.runUntil(() => WCGGGUIWndTaskReplaceConfirm.instance.isShow);
            Assert.Equal("#*task_3", WCGGGUIWndTaskReplaceConfirm.instance.wnd.monoDestTask.txtTaskName.text);
            GameRun.tap(WCGGGUIWndTaskReplaceConfirm.instance.wnd.btnConfirm);
            WCGTaskMgr tasks = WCGSingleton<WCGTaskMgr>.instance;
            _game.runUntil(() => null != tasks.getFirstTaskByTaskId(3) && null == tasks.getFirstTaskByTaskId(2));
            _game.runUntil(() => GameRun.shownCells(WCGGGUIWndDailyTask.instance.wnd.monoTaskGrid).Exists(_r => "#*task_3" == _r.monoTaskInfo.txtTaskName.text));
            lock (_game.servers.world.lockObj)
            {
                Assert.Equal(new long[] { 1, 3 }, account.tasks.ConvertAll(_t => _t.getTaskRefId()));
                Assert.Equal(1, account.getParam((int)EWCGPlayerParam.TASK_SWITCH_NUM));
            }

            // The task switched out is the one the table has left to take.
            Assert.True(WCGGGUIWndDailyTask.instance.wnd.btnGetNewTask.activeSelf);
            GameRun.tap(WCGGGUIWndDailyTask.instance.wnd.btnGetNewTask);
            _game.runUntil(() => null != tasks.getFirstTaskByTaskId(2) && !WCGGGUIWndDailyTask.instance.wnd.btnGetNewTask.activeSelf);
            lock (_game.servers.world.lockObj)
                Assert.Equal(0, account.getParam((int)EWCGPlayerParam.NEW_TASK_NUM));
        });
    }

    /// <summary>
    /// The day's first win, won before: the right bar's button takes its reward; then it opens the
    /// first win's window, which shows the reward as taken.
    /// </summary>
    [Fact]
    public void TheDaysFirstWinGivesItsRewardOnceAndShowsItTaken()
    {
        GameRun.play(_game =>
        {
            lock (_game.servers.world.lockObj)
                _game.servers.world.createAccount("winner", "secret").firstWinDay = GamePlayerOps.today();
            _game.login("winner");
            WCGGGUIMonoMainRightBar bar = WCGGGUIWndMainRightBar.instance.wnd;
            _game.runUntil(() => bar.dailiyFirstVictoryStateInfoList[1].goShow.activeSelf);
            long coins = WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(EWCGCurrency.CARD_COIN);

            GameRun.tap(bar.btnDailyFirstVictory);
            _game.runUntil(() => bar.dailiyFirstVictoryStateInfoList[2].goShow.activeSelf);
            Assert.Equal(coins + 50, WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(EWCGCurrency.CARD_COIN));
            Assert.False(WCGGGUIWndDailyFirstVictory.instance.isShow);

            GameRun.tap(bar.btnDailyFirstVictory);
            _game.runUntil(() => WCGGGUIWndDailyFirstVictory.instance.isShow);
            WCGGGUIMonoDailyFirstVictory wnd = WCGGGUIWndDailyFirstVictory.instance.wnd;
            Assert.Single(GameRun.shownCells(wnd.monoGrid));
            Assert.True(wnd.goStateShowList[2].goShow.activeSelf);
            Assert.False(wnd.goStateShowList[1].goShow.activeSelf);
            lock (_game.servers.world.lockObj)
                Assert.Equal(coins + 50, _game.account("winner").getCurrency((int)EWCGCurrency.CARD_COIN));
        });
    }

    /// <summary>
    /// A growth stage the server names beyond the player's level is not shown: the stage of the
    /// player's level shows, all done.
    /// </summary>
    [Fact]
    public void GrowthStageBeyondThePlayersLevelShowsTheLevelsStageDone()
    {
        GameRun.play(_game =>
        {
            _game.servers.world.data.growthRefId = 2;
            _game.login("grower");
            GameRun.tap(WCGGGUIWndMainLeftBar.instance.wnd.btnAchievement);
            _game.runUntil(() => WCGGGUIWndGrowUpProgress.instance.isShow);

            Assert.Equal(1, WCGSingleton<LANRARIAGrowUpProgressMgr>.instance.CurProgressInfo.Level);
            Assert.True(WCGGGUIWndGrowUpProgress.instance.wnd.goLevelRewardFetched.activeSelf);
            Assert.False(WCGGGUIWndGrowUpProgress.instance.wnd.goLevelRewardFetch.activeSelf);
            WCGGGUIMonoGrowUpProgressTaskItem task = Assert.Single(GameRun.shownCells(WCGGGUIWndGrowUpProgress.instance.wnd.monoTaskGrid));
            Assert.True(task.goFetched.activeSelf);
        });
    }
}
