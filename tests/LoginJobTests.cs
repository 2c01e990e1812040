using GarvaFen;
using WCG.Servers;
using Xunit;

/// <summary>
/// The login job as the player does it, from the program's start (GameRun: the boot scene's main
/// camera with WCGMainCameraMono, frames run by the engine) against the server stand-in started
/// on free ports: the login-way window's account button, name and password in the login window,
/// its enter button; then the login server, enter game, the game server, the player's data and the
/// main scene.
/// </summary>
[Collection("EngineLoop")]
public class LoginJobTests
{
    [Fact]
    public void LoginFromTheStartShowsThePlayerOnTheMainScene()
    {
        GameRun.play(_game =>
        {
            // A name new to the login server makes its account.
            Account account = _game.login("tester", "secret");
            _game.runUntil(() => GameRun.isShown(WCGGGUIWndPlayerInfo.instance.wnd) && GameRun.isShown(WCGGGUIWndMainTopBar.instance.wnd));

            Assert.Equal(account.uid, WCGGSClientListener.instance.UID);
            Assert.Same(WCGGStageMain.instance, ALGameStageCore.instance.curGameStage);
            Assert.Same(WCGGUISceneMain.instance, _AWCGBasicUIScene.curWCGUIScene);
            Assert.True(_ATWCGBasicTDScene<WCGGTDSceneMain>.instance.isInited);

            // The name, uid and level come from the game server's player info, the currencies
            // from its resource list.
            WCGGGUIMonoPlayerInfo info = WCGGGUIWndPlayerInfo.instance.wnd;
            Assert.Equal(account.playerName, info.monoPlayerIcon.txtName.text);
            Assert.Equal("ID:" + account.uid, info.monoPlayerIcon.txtId.text);
            Assert.Equal(account.playerParams[World.PARAM_LEVEL].ToString(), info.txtLevel.text);
            foreach (WCGGGUIMonoResData res in WCGGGUIWndMainTopBar.instance.wnd.monoResList)
                Assert.Equal(account.currencies[(int)res.resType].ToString(), res.monoResItem.txtResCount.text);
        });
    }

    /// <summary>
    /// The game server's connection lost in the main scene (the server stand-in closes it, as a
    /// network drop would), while the account gets 5 gems: the reconnecting window shows until
    /// the client's own relogin with its relogin key succeeds, then closes, the player still in
    /// the main scene. The relogin asks for the player's data again (the gems show) and each of
    /// its requests is dealt once: the server holds as many as the client sent.
    /// </summary>
    [Fact]
    public void LostConnectionShowsReconnectingUntilTheReloginSucceeds()
    {
        GameRun.play(_game =>
        {
            Account account = _game.login("traveller");
            WCGGSClientListener lost = WCGGSClientListener.instance;
            long gems;
            lock (_game.servers.world.lockObj)
            {
                account.session.conn.close();
                gems = account.currencies[(int)EWCGCurrency.GEM] += 5;
            }
            _game.runUntil(() => GameRun.isShown(WCGPGUIWndReconnecting.instance.wnd));
            Assert.Null(WCGGSClientListener.instance);

            _game.runUntil(() => !_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneReconnecting>.instance.isEntered);
            Assert.NotSame(lost, WCGGSClientListener.instance);
            Assert.Same(WCGGStageMain.instance, ALGameStageCore.instance.curGameStage);
            Assert.True(GameRun.isShown(WCGGGUIWndMain.instance.wnd));
            _game.runUntil(() => gems.ToString() == WCGGGUIWndMainTopBar.instance.wnd.monoResList[0].monoResItem.txtResCount.text
                && 0 == WCGGSMsgDealer.instance.sendBackMsgCount);
            lock (_game.servers.world.lockObj)
            {
                Assert.True(account.session.isRelogin);
                Assert.Equal(WCGGSMsgDealer.instance.getListFirstSendedMsgSerialize(), account.receivedMsgCount);
            }
        });
    }

    /// <summary>
    /// Two accounts logged in on the device, one after the other: the logged-in select window's
    /// select button lists both; the other one picked fills the window, and its login reaches
    /// the main scene as that account. The list's delete button forgets the account shown, which
    /// then finds no data to log in with, and the list holds the other alone.
    /// </summary>
    [Fact]
    public void RememberedAccountPickedFromTheListLogsIn()
    {
        GameRun.play(_game =>
        {
            Account first = _game.login("first");
            _game.signOut();
            _game.login("second");
            _game.signOut();
            WCGPGUIWndLoginedSelect select = WCGPGUIWndLoginedSelect.instance;
            _game.runUntil(() => GameRun.isShown(select.wnd) && "second" == select.wnd.txtSelectAcount.text, 60);

            WCGPGUIMonoAcountGrid grid = _openAccountGrid(_game);
            Assert.Equal(new[] { "first", "second" }, GameRun.shownCells(grid).ConvertAll(_c => _c.txtAcount.text));
            GameRun.tap(GameRun.shownCells(grid)[0].btnAcount);
            _game.runUntil(() => !GameRun.isShown(WCGPGUIWndAcountGrid.instance.wnd));
            Assert.Equal("first", select.wnd.txtSelectAcount.text);
            GameRun.tap(select.wnd.btnLogin);
            _game.runUntil(() => WCGGStageMain.instance.isInited && WCGGGUIWndMainLeftBar.instance.isShow, 60);
            Assert.Equal(first.uid, WCGGSClientListener.instance.UID);

            _game.signOut();
            _game.runUntil(() => GameRun.isShown(select.wnd) && "first" == select.wnd.txtSelectAcount.text, 60);
            GameRun.tap(GameRun.shownCells(_openAccountGrid(_game))[0].btnDel);
            _game.runUntil(() => !GameRun.isShown(WCGPGUIWndAcountGrid.instance.wnd));
            GameRun.tap(select.wnd.btnLogin);
            WCGPGUIWndMes_OneBtn mes = WCGSingleton<WCGPGUIWndMes_OneBtn>.instance;
            _game.runUntil(() => GameRun.isShown(mes.wnd));
            Assert.Equal("User data invalid", mes.wnd.textLabel.text);
            GameRun.tap(mes.wnd.btn);
            Assert.Equal("second", Assert.Single(GameRun.shownCells(_openAccountGrid(_game))).txtAcount.text);
        });
    }

    static WCGPGUIMonoAcountGrid _openAccountGrid(GameRun _game)
    {
        GameRun.tap(WCGPGUIWndLoginedSelect.instance.wnd.btnSelect);
        _game.runUntil(() => GameRun.isShown(WCGPGUIWndAcountGrid.instance.wnd));
        return WCGPGUIWndAcountGrid.instance.wnd;
    }

    [Fact]
    public void RefusedPasswordShowsTheErrorAndStaysOnTheLoginScreen()
    {
        GameRun.play(_game =>
        {
            lock (_game.servers.world.lockObj)
                _game.servers.world.createAccount("tester", "secret");

            _game.submitLogin("tester", "wrong");
            WCGPGUIWndMes_OneBtn mes = WCGSingleton<WCGPGUIWndMes_OneBtn>.instance;
            _game.runUntil(() => GameRun.isShown(mes.wnd));
            // The platform's text, read after the game's own strings have opened.
            Assert.Equal("Wrong account name or password.", mes.wnd.textLabel.text);

            // Its button leads back to the name and password; no game server was reached.
            GameRun.tap(mes.wnd.btn);
            _game.runUntil(() => GameRun.isShown(WCGPGUIWndLogin.instance.wnd));
            Assert.Same(WCGPStageLogin.instance, ALGameStageCore.instance.curGameStage);
            Assert.Null(WCGGSClientListener.instance);
            Assert.False(WCGGStageMain.instance.isEntered);
        });
    }

    /// <summary>
    /// A notice on the HTTP service's list (type 501) is fetched at the boot and shown before the
    /// login screen, a page at a time: its close button turns to the next page and, after the
    /// last, leaves for the login screen.
    /// </summary>
    [Fact]
    public void NoticeBeforeLoginIsPagedAndClosedToTheLoginScreen()
    {
        GameRun.play(_game =>
        {
            _game.servers.world.data.beforeNoticesJson = "[ { \"beginTime\": \"2000-01-01 00:00:00\", \"endTime\": \"2999-01-01 00:00:00\", \"title\": \"Notice\","
                + " \"noticeList\": [ { \"subject\": \"Maintenance\", \"content\": [ { \"type\": \"text\", \"content\": \"Page one\" }, { \"type\": \"text\", \"content\": \"Page two\" } ] } ] } ]";
            WCGPGUIMonoNotice notice = null;
            _game.runUntil(() => GameRun.isShown(notice = WCGPGUIWndNotice.instance.wnd), 60);
            Assert.Equal("Maintenance", notice.monoNoticeInfo.txtTitle.text);
            Assert.Equal("Page one", notice.monoNoticeInfo.txtContent.text);
            Assert.False(GameRun.isShown(WCGPGUIWndLoginWay.instance.wnd));

            GameRun.tap(notice.btnClose);
            _game.runUntil(() => "Page two" == notice.monoNoticeInfo.txtContent.text && GameRun.isShown(notice));
            GameRun.tap(notice.btnClose);
            _game.runUntil(() => GameRun.isShown(WCGPGUIWndLoginWay.instance.wnd));
            Assert.False(_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneBefroeNotice>.instance.isEntered);
        });
    }

    /// <summary>
    /// On a phone build the platform's account signs in again after signing out: the settings'
    /// sign-out and its confirmation lead to the login screen, which signs in with the platform;
    /// the platform gives a new token, and the login server takes the platform account with it.
    /// </summary>
    [Fact]
    public void PlatformAccountSignsInAgainAfterSigningOut()
    {
        GameRun.playOnDevice(_game =>
        {
            Account account = _game.signIn();
            _game.signOut();

            // The login screen signs in with the platform again, which gives a new token.
            _game.runUntil(() => WCGPStageLogin.instance == ALGameStageCore.instance.curGameStage);
            Account again = _game.signIn();
            Assert.Same(account, again);
        });
    }

    /// <summary>
    /// An account that the login server's data marks as needing an activation code is asked for
    /// one on the loading screen once its login is accepted, and goes no further: no code
    /// activates it, so the game server is never reached.
    /// </summary>
    [Fact]
    public void AccountNeedingAnActivationCodeStopsAtTheCodePanel()
    {
        GameRun.play(_game =>
        {
            lock (_game.servers.world.lockObj)
                _game.servers.world.data.activationCodeAccounts.Add("invited");

            _game.submitLogin("invited", "secret");
            _game.runUntil(() => GameRun.isShown(WCGPGUIWndActivationCodeVerification.instance.wnd));
            Assert.False(WCGPGUIWndActivationCodeVerification.instance.wnd.codeErrorTip.activeSelf);
            _game.runFor(1);
            Assert.Null(WCGGSClientListener.instance);
            Assert.False(WCGGStageMain.instance.isEntered);
            Assert.NotNull(_game.account("invited"));
        });
    }
}
