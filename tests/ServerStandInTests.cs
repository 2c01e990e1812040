using System;
using System.Diagnostics;
using System.IO;
using UnityEngine;
using WCG.Servers;
using Xunit;

/// <summary>
/// The client's login against the server stand-in (stubs/Servers), through the game's own
/// WCGLSClientListener: the login server accepts a new name, hands out a login token, the uid and
/// its game server, and the client logs in there. The boot scene's main camera is made first, as
/// the start program makes it, because the game's dealers read its settings.
/// </summary>
[Collection("EngineLoop")]
public class ServerStandInTests
{
    [Fact]
    public void LoginRoundTripReachesTheGameServer()
    {
        EngineLoop.reset(Path.Combine(Path.GetTempPath(), "wcg_servers_" + Guid.NewGuid().ToString("N")));
        ServersMain servers = new ServersMain(ServerSettings.parse(new[] {
            "--login-port", "0", "--game-port", "0", "--chat-port", "0", "--http-port", "0",
            "--data", Path.Combine(AppContext.BaseDirectory, "servers.json") }));
        servers.start();
        try
        {
            AssetBundle scene = AssetBundle.LoadFromFile(Path.Combine(Application.streamingAssetsPath, "scenes/boot.unity"));
            GameObject mainCamera = UnityEngine.Object.Instantiate(scene.LoadAsset<GameObject>("Main Camera"));
            mainCamera.tag = "MainCamera";
            scene.Unload(false);
            EngineLoop.runFrame(1f / 30f);

            WCGLSClientListener.login(ServerSettings.host, servers.world.loginServer.port, 1, "tester", "secret", string.Empty);

            Account account = null;
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.Elapsed.TotalSeconds < 30)
            {
                EngineLoop.runFrame(1f / 30f);
                lock (servers.world.lockObj)
                {
                    servers.world.accountsByName.TryGetValue("tester", out account);
                    if (null != account && account.isOnline && null != WCGGSClientListener.instance)
                        break;
                }
            }

            Assert.NotNull(account);
            Assert.Equal("secret", account.password);
            // LoginSuc kept the login server's token, ReqBasicInfo brought the uid, and EnterGame
            // led to a login on the stand-in's game server with that uid.
            Assert.Equal("tester", WCGLoginTokenSetting.instance.GetLoginUID());
            Assert.Equal(account.loginToken, WCGLoginTokenSetting.instance.GetLoginToken());
            Assert.Equal(account.uid, WCGSingleton<LANRARIAAccountMgr>.instance.UID);
            Assert.True(account.isOnline);
            Assert.Equal(account.uid, WCGGSClientListener.instance.UID);
            Assert.Equal(servers.world.gameServer.port, WCGGSClientListener.instance.getConnectPort());
        }
        finally
        {
            if (null != WCGGSClientListener.instance)
                WCGGSClientListener.instance.logout();
            servers.stop();
        }
    }
}
