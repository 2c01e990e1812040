using UnityEngine;
using WCG.Servers;
using Xunit;

/// <summary>
/// The client's login against the server stand-in (stubs/Servers), through the game's own
/// WCGLSClientListener: the login server accepts a new name, hands out a login token, the uid and
/// its game server, and the client logs in there. The game is started first (GameRun), as the
/// start program starts it, because the game's dealers read the main camera's settings.
/// </summary>
[Collection("EngineLoop")]
public class ServerStandInTests
{
    [Fact]
    public void LoginRoundTripReachesTheGameServer()
    {
        GameRun.play(_game =>
        {
            EngineLoop.runFrame(1f / 30f);

            WCGLSClientListener.login(ServerSettings.host, _game.servers.world.loginServer.port, 1, "tester", "secret", string.Empty);
            _game.runUntil(() => null != WCGGSClientListener.instance && null != _game.account("tester") && _game.account("tester").isOnline);

            Account account = _game.account("tester");
            Assert.Equal("secret", account.password);
            // LoginSuc kept the login server's token, ReqBasicInfo brought the uid, and EnterGame
            // led to a login on the stand-in's game server with that uid.
            Assert.Equal("tester", WCGLoginTokenSetting.instance.GetLoginUID());
            Assert.Equal(account.loginToken, WCGLoginTokenSetting.instance.GetLoginToken());
            Assert.Equal(account.uid, WCGSingleton<LANRARIAAccountMgr>.instance.UID);
            Assert.Equal(account.uid, WCGGSClientListener.instance.UID);
            Assert.Equal(_game.servers.world.gameServer.port, WCGGSClientListener.instance.getConnectPort());
        });
    }
}
