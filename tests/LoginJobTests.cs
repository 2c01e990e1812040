using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.Loader;
using GarvaFen;
using UnityEngine;
using UnityEngine.EventSystems;
using WCG.Servers;
using Xunit;

/// <summary>
/// The login job as the player does it, from the program's start (the boot scene's main camera
/// with WCGMainCameraMono, frames run by the engine) against the server stand-in started here on
/// free ports: the login-way window's account button, name and password in the login window, its
/// enter button; then the login server, enter game, the game server, the player's data and the
/// main scene.
/// </summary>
[Collection("EngineLoop")]
public class LoginJobTests
{
    [Fact]
    public void LoginFromTheStartShowsThePlayerOnTheMainScene()
    {
        _runAsNewProcess(nameof(_loginFromTheStart));
    }

    static void _loginFromTheStart()
    {
        _run((servers, exceptions) =>
        {
            // A name new to the login server makes its account.
            _login("tester", "secret", exceptions);
            _runUntil(() => _isShown(WCGGGUIWndPlayerInfo.instance.wnd) && _isShown(WCGGGUIWndMainTopBar.instance.wnd), exceptions);

            Account account;
            lock (servers.world.lockObj)
                account = servers.world.accountsByName["tester"];
            Assert.Equal("secret", account.password);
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
        _runAsNewProcess(nameof(_refusedPassword));
    }

    static void _refusedPassword()
    {
        _run((servers, exceptions) =>
        {
            lock (servers.world.lockObj)
                servers.world.createAccount("tester", "secret");

            _login("tester", "wrong", exceptions);
            WCGPGUIWndMes_OneBtn mes = WCGSingleton<WCGPGUIWndMes_OneBtn>.instance;
            _runUntil(() => _isShown(mes.wnd), exceptions);
            Assert.Equal(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*wrongusername_tip"), mes.wnd.textLabel.text);

            // Its button leads back to the name and password; no game server was reached.
            _tap(mes.wnd.btn);
            _runUntil(() => _isShown(WCGPGUIWndLogin.instance.wnd), exceptions);
            Assert.Same(WCGPStageLogin.instance, ALGameStageCore.instance.curGameStage);
            Assert.Null(WCGGSClientListener.instance);
            Assert.False(WCGGStageMain.instance.isEntered);
        });
    }

    /// <summary>
    /// Runs the static method _body of this class as a start of the program in a process of its
    /// own would run: in a load context where the game's, the engine's and the stand-ins'
    /// assemblies are loaded afresh, so no static state of theirs (the game's singletons and
    /// windows, the engine's objects) is left from an earlier start in this test process.
    /// </summary>
    static void _runAsNewProcess(string _body)
    {
        NewProcessContext context = new NewProcessContext();
        using (context.EnterContextualReflection())
        {
            Type tests = context.LoadFromAssemblyPath(typeof(LoginJobTests).Assembly.Location).GetType(typeof(LoginJobTests).FullName);
            try
            {
                tests.GetMethod(_body, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }

    class NewProcessContext : AssemblyLoadContext
    {
        protected override Assembly Load(AssemblyName _name)
        {
            // The test framework's assemblies are shared with the runner.
            string path = Path.Combine(AppContext.BaseDirectory, _name.Name + ".dll");
            if (_name.Name.StartsWith("xunit") || !File.Exists(path))
                return null;
            return LoadFromAssemblyPath(path);
        }
    }

    /// <summary>
    /// Starts the servers and the game (the boot settings pointed at the servers' ports), runs
    /// _body, and stops both.
    /// </summary>
    static void _run(Action<ServersMain, List<string>> _body)
    {
        EngineLoop.reset(Path.Combine(Path.GetTempPath(), "wcg_login_" + Guid.NewGuid().ToString("N")));
        List<string> exceptions = new List<string>();
        Application.LogCallback onLog = (_condition, _stackTrace, _type) =>
        {
            if (_type == LogType.Exception)
                exceptions.Add(_condition + "\n" + _stackTrace);
        };
        Application.logMessageReceived += onLog;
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
            LANRARIAPlatLoginInfo platInfo = mainCamera.GetComponent<WCGMainCameraMono>().platInfo;
            platInfo.port = servers.world.loginServer.port;
            platInfo.platResURL = servers.world.httpServer.baseUrl + "/res/plat";
            platInfo.gameResURL = servers.world.httpServer.baseUrl + "/res/game";

            _body(servers, exceptions);
        }
        finally
        {
            Application.logMessageReceived -= onLog;
            if (null != WCGGSClientListener.instance)
                WCGGSClientListener.instance.logout();
            servers.stop();
        }
    }

    /// <summary>
    /// From the login screen: the account button, then the name and password and the enter button.
    /// </summary>
    static void _login(string _name, string _password, List<string> _exceptions)
    {
        _runUntil(() => _isShown(WCGPGUIWndLoginWay.instance.wnd), _exceptions);
        _tap(WCGPGUIWndLoginWay.instance.wnd.btnMJAccount);
        _runUntil(() => _isShown(WCGPGUIWndLogin.instance.wnd), _exceptions);
        WCGPGUIWndLogin.instance.wnd.userName.text = _name;
        WCGPGUIWndLogin.instance.wnd.passWord.text = _password;
        _tap(WCGPGUIWndLogin.instance.wnd.enterBtn);
    }

    static void _runUntil(Func<bool> _done, List<string> _exceptions)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (!_done() && _exceptions.Count == 0 && watch.Elapsed.TotalSeconds < 30)
            EngineLoop.runFrame(1f / 30f);
        Assert.Empty(_exceptions);
        Assert.True(_done());
    }

    /// <summary>
    /// A click on the object, as the event system hands it on.
    /// </summary>
    static void _tap(GameObject _go)
    {
        ALUGUIEventTriggerListener listener = _go.GetComponent<ALUGUIEventTriggerListener>();
        PointerEventData tap = new PointerEventData(null);
        listener.OnPointerDown(tap);
        listener.OnPointerUp(tap);
        listener.OnPointerClick(tap);
    }

    static bool _isShown(MonoBehaviour _wnd)
    {
        return null != _wnd && _wnd.gameObject.activeInHierarchy;
    }
}
