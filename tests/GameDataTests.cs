/*
 * Covers three pieces of game state: a login token saved under a key and read back by a later
 * instance, a PVE star counter that counts each goal index once per battle, and a window message
 * board. The token test writes to fresh persistent data; the message test registers handlers
 * through both static and singleton calls and unregisters them in finally.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// Game data and managers the jobs rest on: the login token kept for the next start, the stars of
/// a PVE battle and the window message board.
/// </summary>
[Collection("EngineLoop")]
public class GameDataTests
{
    [Fact]
    public void LoginTokenIsReadBackOnTheNextStartUntilCleared()
    {
        // Fresh persistent data, so no token left by an earlier test can be read back.
        EngineLoop.reset(GameRun.newDataPath());
        WCGLoginTokenSetting saved = new WCGLoginTokenSetting("test_login_token");
        saved.init();
        saved.SaveLoginToken("10086", "tok|en");

        // A second instance with the same key stands for the next start.
        WCGLoginTokenSetting nextStart = new WCGLoginTokenSetting("test_login_token");
        nextStart.init();
        Assert.Equal("10086", nextStart.GetLoginUID());
        Assert.Equal("tok|en", nextStart.GetLoginToken());

        // A failed login clears it, so the following start shows the manual login.
        nextStart.ClearSettinInfo();
        WCGLoginTokenSetting afterFail = new WCGLoginTokenSetting("test_login_token");
        afterFail.init();
        Assert.Equal(string.Empty, afterFail.GetLoginUID());
        Assert.Equal(string.Empty, afterFail.GetLoginToken());
    }

    [Fact]
    public void PveStarCountsEachGoalOnceUntilTheNextBattle()
    {
        BattlePVEStarMgr stars = new BattlePVEStarMgr();
        stars.init();
        List<int> told = new List<int>();
        stars.onPveTaskAddStarAction += told.Add;

        stars.addStar(2);
        stars.addStar(0);
        // The repeated goal 2 adds no star and raises no event: two stars, told {2, 0}.
        stars.addStar(2);
        Assert.Equal(2, stars.starNum);
        Assert.Equal(new[] { 2, 0 }, told);
        Assert.Contains(0, stars.taskStarIndexList);

        // init starts the next battle from zero stars.
        stars.init();
        Assert.Equal(0, stars.starNum);
    }

    [Fact]
    public void WindowMessageReachesHandlersOfEitherAccessUntilUnregistered()
    {
        List<string> got = new List<string>();
        BroadcastCallBack byName = (object[] _objs) => got.Add("name:" + _objs.Length);
        BroadcastCallBack bySingleton = (object[] _objs) => got.Add("singleton:" + _objs.Length);
        WinMsg.RegisterMsg(WinMsgType.ON_REFRESH_CP, byName);
        WCGSingleton<WinMsg>.instance.BaseRegisterMsg(WinMsgType.ON_REFRESH_CP, bySingleton);
        try
        {
            // Both handlers get this send with no arguments, so static and singleton access reach
            // one board.
            WCGSingleton<WinMsg>.instance.BaseSendMsg(WinMsgType.ON_REFRESH_CP);
            WinMsg.UnregisterMsg(WinMsgType.ON_REFRESH_CP, byName);
            WinMsg.SendMsg(WinMsgType.ON_REFRESH_CP, 1, 2);
        }
        finally
        {
            // Unregistering again here also runs when a send throws, so no handler is left on the
            // board for later tests.
            WinMsg.UnregisterMsg(WinMsgType.ON_REFRESH_CP, byName);
            WinMsg.UnregisterMsg(WinMsgType.ON_REFRESH_CP, bySingleton);
        }

        Assert.Equal(new[] { "name:0", "singleton:0", "singleton:2" }, got);
    }
}
