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
            Assert.Equal(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*wrongusername_tip"), mes.wnd.textLabel.text);

            // Its button leads back to the name and password; no game server was reached.
            GameRun.tap(mes.wnd.btn);
            _game.runUntil(() => GameRun.isShown(WCGPGUIWndLogin.instance.wnd));
            Assert.Same(WCGPStageLogin.instance, ALGameStageCore.instance.curGameStage);
            Assert.Null(WCGGSClientListener.instance);
            Assert.False(WCGGStageMain.instance.isEntered);
        });
    }
}
