using WCG.Servers;
using Xunit;

/// <summary>
/// The activities from the program's start against the server stand-in: the right bar's activity
/// buttons open the activities and the gift activities the servers hold; an activity's step is
/// reached by play (a card upgraded) and its reward taken; a gift is bought for its price.
/// </summary>
[Collection("EngineLoop")]
public class ActivityJobTests
{
    /// <summary>
    /// Activity 1's step (a card upgraded) is not reached at first; the card's upgrade in the
    /// atlas counts it, and its reward is then taken in the activities window. Its experience
    /// takes the player to level 2, whose unlocked function (the 2v2 ranked match) is shown.
    /// </summary>
    [Fact]
    public void AnActivityStepReachedByACardUpgradeGivesItsReward()
    {
        GameRun.play(_game =>
        {
            Account account = _game.login("player");
            WCGGGUIMonoMainRightBar bar = WCGGGUIWndMainRightBar.instance.wnd;
            GameRun.tap(bar.activityButtonList[0].wndMono.btnSelect);
            _game.runUntil(() => WCGGGUIWndActivityWnd.instance.isShow);
            WCGGGUIMonoActivityItemWnd panel = WCGGGUIWndActivityWnd.instance.wnd.activityItemList[0];
            Assert.True(panel.noComplete[0].activeSelf);
            Assert.False(panel.canGetReward[0].activeSelf);
            GameRun.tap(WCGGGUIWndActivityWnd.instance.wnd.btnClose);
            _game.runUntil(() => !WCGGGUIWndActivityWnd.instance.isShow && GameRun.isShown(bar));

            // The atlas's soldier, upgraded from its details.
            GameRun.tap(WCGGGUIWndMainLeftBar.instance.wnd.btnCardAtlas);
            _game.runUntil(() => WCGGGUIWndCardAtlas.instance.isShow);
            GameRun.tap(GameRun.shownCells(WCGGGUIWndCardAtlas.instance.wnd.monoRaceCard.raceCardGridList[0].monoCardGrid)[0].btnSelect);
            _game.runUntil(() => WCGGGUIWndCardInfo.instance.isShow);
            GameRun.tap(WCGGGUIWndCardInfo.instance.wnd.btnUpgradeCard);
            _game.runUntil(() => WCGGGUIWndCardCardUpComplete.instance.isShow
                && EWCGActivityState.REACH == WCGSingleton<WCGActivityMgr>.instance.getActivityInfo(1).curStepInfo.state);
            GameRun.tap(WCGGGUIWndCardCardUpComplete.instance.wnd.comfirmBtn);
            GameRun.tap(WCGGGUIWndCardInfo.instance.wnd.btnClose);
            GameRun.tap(WCGGGUIWndCardAtlas.instance.wnd.btnReturn);
            _game.runUntil(() => GameRun.isShown(bar));

            long gems = WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(EWCGCurrency.GEM);
            GameRun.tap(bar.activityButtonList[0].wndMono.btnSelect);
            _game.runUntil(() => WCGGGUIWndActivityWnd.instance.isShow && panel.canGetReward[0].activeSelf);
            GameRun.tap(panel.getRewardBtn);
            _game.runUntil(() => panel.gotRewardDone[0].activeSelf);
            Assert.Equal(gems + 30, WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(EWCGCurrency.GEM));
            _game.runUntil(() => WCGGGUIWndUnlockFuncShow.instance.isShow && 1 == GameRun.shownCells(WCGGGUIWndUnlockFuncShow.instance.wnd.monoUnlockFuncGrid).Count);
            Assert.Equal("2", WCGGGUIWndUnlockFuncShow.instance.wnd.levelText.text);
            Assert.Equal(EWCGUnlockType.FIRST_UNLOCK, WCGSingleton<WCGUnlockFuncMgr>.instance.GetFuncLockType(EWCGLockFuncType.QUALIFYING_2V2));
            GameRun.tap(WCGGGUIWndUnlockFuncShow.instance.wnd.btnClose);
            _game.runUntil(() => !WCGGGUIWndUnlockFuncShow.instance.isShow);
            lock (_game.servers.world.lockObj)
            {
                Assert.Equal(1, account.activities.Find(_a => 1 == _a.getActivity()).getCurStepDoneTime());
                Assert.Equal(gems + 30, account.getCurrency((int)EWCGCurrency.GEM));
                Assert.Equal(2, account.getParam(World.PARAM_LEVEL));
            }
        });
    }

    /// <summary>
    /// Activity 1 shows for 7 days from the account's creation, up to noon of the day after the
    /// last one: an account made 7 days and 12 hours ago still sees its button and the activity.
    /// </summary>
    [Fact]
    public void AnActivityCountedFromTheAccountsCreationShowsUntilItsLastDayEnds()
    {
        GameRun.play(_game =>
        {
            lock (_game.servers.world.lockObj)
                _game.servers.world.createAccount("weekold", "secret").playerParams[World.PARAM_CREATE_TIME] = World.nowSec() - 7 * 86400 - 43200;
            _game.login("weekold");
            WCGGGUIMonoMainRightBar bar = WCGGGUIWndMainRightBar.instance.wnd;
            Assert.True(GameRun.isShown(bar.activityButtonList[0].wndMono));
            GameRun.tap(bar.activityButtonList[0].wndMono.btnSelect);
            _game.runUntil(() => WCGGGUIWndActivityWnd.instance.isShow);
            Assert.True(WCGGGUIWndActivityWnd.instance.wnd.activityItemList[0].noComplete[0].activeSelf);
        });
    }

    /// <summary>
    /// The gift activity's gift is on offer at once; its price in gems is confirmed first, then it
    /// is paid and the gift given, once.
    /// </summary>
    [Fact]
    public void AGiftActivitysGiftIsBoughtForItsPrice()
    {
        GameRun.play(_game =>
        {
            Account account = _game.login("buyer");
            long gems = WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(EWCGCurrency.GEM);
            GameRun.tap(WCGGGUIWndMainRightBar.instance.wnd.activityButtonList[1].wndMono.btnSelect);
            _game.runUntil(() => WCGGGUIWndGiftActivityWnd.instance.isShow);
            WCGGGUIMonoActivityItemWnd panel = WCGGGUIWndGiftActivityWnd.instance.wnd.activityItemList[0];
            Assert.True(panel.canGetReward[0].activeSelf);

            GameRun.tap(panel.getRewardBtn);
            _game.runUntil(() => WCGSingleton<WCGPGUIWndMes_TwoBtn>.instance.isShow);
            GameRun.tap(WCGSingleton<WCGPGUIWndMes_TwoBtn>.instance.wnd.rightBtn);
            _game.runUntil(() => panel.gotRewardDone[0].activeSelf);
            Assert.Equal(gems - 20, WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(EWCGCurrency.GEM));
            _game.runUntil(() => 2 == WCGSingleton<WCGBagMgr>.instance.GetItemCount(501));

            // Taken as often as it allows: the button asks nothing more of the server.
            GameRun.tap(panel.getRewardBtn);
            _game.runFor(0.5);
            lock (_game.servers.world.lockObj)
            {
                Assert.Equal(gems - 20, account.getCurrency((int)EWCGCurrency.GEM));
                Assert.Equal(2, account.bagItems[501].getItemCount());
            }
        });
    }
}
