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
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneAchieveAndGrowUp>.instance.showScene(EWCGAchievementTopBarType.ACHIEVEMENT);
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
