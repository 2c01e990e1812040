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
/// The start of the game for job tests. A job test (in collection "EngineLoop") hands its body to
/// GameRun.play, which runs it as a start of the program in a process of its own would run, with
/// the server stand-in started on free ports and the boot scene's main camera made:
/// <code>
/// [Fact]
/// public void ShopBuysGoods()
/// {
///     GameRun.play(_game =>
///     {
///         Account account = _game.login("shopper");      // login window to the main scene
///         GameRun.tap(WCGGGUIWndMainLeftBar.instance.wnd.shopBtn);
///         _game.runUntil(() => WCGGGUIWndShop.instance.isShow);
///         ...
///     });
/// }
/// </code>
/// The body may not capture variables of the test (they belong to the test's own process); it
/// reads everything through _game. A test that starts otherwise (no servers, other tables) uses
/// GameRun.asNewProcess and GameRun.start(false) or startServers itself.
/// GameRun.shownCells gives the items a window's container shows; _game.drag drags a window's part
/// (a battle bar's card) to a point of the screen, GameRun.screenPoint where a part or a map cell
/// shows, _game.tap(x, z) taps a map cell. Tests of the rules below the jobs that need the engine
/// but not the game's start use GameRun.startMain (the engine with the framework's main
/// MonoBehaviour), GameRun.writePatch (bundles of their own, as a patch) and GameRun.loadTables
/// (the game's tables as the boot reads them).
/// The boot scene is the PC build (no platform SDK). GameRun.playOnDevice starts the game as a
/// phone build instead (WCGMainCameraMono.isUseSDK, clientPlat ANDROID): the platform SDK's
/// config, login and pay platforms, the IM SDK, and a login through the platform's sign-in
/// (_game.signIn) in place of the login window.
/// </summary>
public sealed class GameRun : IDisposable
{
    /// <summary>The server stand-in, or null when the game was started without it.</summary>
    public readonly ServersMain servers;
    /// <summary>The boot scene's main camera, holding WCGMainCameraMono.</summary>
    public readonly GameObject mainCamera;
    /// <summary>The exceptions the game logged since the start (runUntil fails on the first).</summary>
    public readonly List<string> exceptions = new List<string>();
    readonly Application.LogCallback _m_onLog;

    /// <summary>
    /// Runs _body as play's body runs, on a game started from the boot scene against the server
    /// stand-in, and stops both afterwards.
    /// </summary>
    public static void play(Action<GameRun> _body)
    {
        _inNewProcess(_body, nameof(_playHere));
    }

    /// <summary>
    /// Runs _body as play does, on the game started as a phone build (see start).
    /// </summary>
    public static void playOnDevice(Action<GameRun> _body)
    {
        _inNewProcess(_body, nameof(_playOnDeviceHere));
    }

    /// <summary>
    /// Runs _body as a start of the program in a process of its own would run: in a load context
    /// where the game's, the engine's, the stand-ins' and these tests' assemblies are loaded
    /// afresh, so no static state of theirs (the game's singletons, windows, stages and scenes
    /// entered, the engine's objects) is left from an earlier start in this test process.
    /// </summary>
    public static void asNewProcess(Action _body)
    {
        _inNewProcess(_body, nameof(_invokeHere));
    }

    /// <summary>
    /// Starts the server stand-in (login, game, chat and HTTP) on free loopback ports.
    /// </summary>
    public static ServersMain startServers()
    {
        ServersMain servers = new ServersMain(ServerSettings.parse(new[] {
            "--login-port", "0", "--game-port", "0", "--chat-port", "0", "--http-port", "0",
            "--data", Path.Combine(AppContext.BaseDirectory, "servers.json") }));
        servers.start();
        return servers;
    }

    /// <summary>
    /// Starts the game as the start program does, in this load context: the engine reset onto new
    /// persistent data, the boot scene's main camera (its login config, login and resource
    /// settings pointed at the server stand-in, started first when _withServers; with _onDevice
    /// the settings of a phone build, which uses the platform SDK). Frames run from runUntil on.
    /// </summary>
    public static GameRun start(bool _withServers = true, bool _onDevice = false)
    {
        return new GameRun(_withServers ? startServers() : null, _onDevice);
    }

    GameRun(ServersMain _servers, bool _onDevice)
    {
        servers = _servers;
        EngineLoop.reset(newDataPath());
        _m_onLog = collectExceptions(exceptions);

        AssetBundle scene = AssetBundle.LoadFromFile(Path.Combine(Application.streamingAssetsPath, "scenes/boot.unity"));
        mainCamera = UnityEngine.Object.Instantiate(scene.LoadAsset<GameObject>("Main Camera"));
        mainCamera.tag = "MainCamera";
        scene.Unload(false);
        WCGMainCameraMono camera = mainCamera.GetComponent<WCGMainCameraMono>();
        if (_onDevice)
        {
            camera.isUseSDK = true;
            camera.clientPlat = EWCGClientPlat.ANDROID;
        }
        if (null == servers)
            return;
        LANRARIAPlatLoginInfo platInfo = camera.platInfo;
        platInfo.port = servers.world.loginServer.port;
        platInfo.platResURL = servers.world.httpServer.baseUrl + "/res/plat";
        platInfo.gameResURL = servers.world.httpServer.baseUrl + "/res/game";
        platInfo.phpUrlForLoginList = new List<string> { servers.world.httpServer.baseUrl + "/config" };
        // The jobs start from the main scene: the accounts made from now on have played the first
        // tutorial (general.first_tutorial_id 2), whose battle a new account's first login enters;
        // a test of that first login clears servers.world.data.clientData.
        Common.OutCombatTutorialData firstTutorial = new Common.OutCombatTutorialData();
        firstTutorial.addFinishList(1L << 2);
        servers.world.data.clientData[(int)EWCGClientDataType.OUT_COMBAT_TUTORIAL] = firstTutorial.makePackage();
    }

    /// <summary>
    /// Logs out of the game server and stops the server stand-in.
    /// </summary>
    public void Dispose()
    {
        Application.logMessageReceived -= _m_onLog;
        if (null != WCGGSClientListener.instance)
            WCGGSClientListener.instance.logout();
        if (null != servers)
            servers.stop();
    }

    /// <summary>
    /// From the login screen (the login-way window, or the remembered-accounts one) through the
    /// login window to the main scene. A name new to the login server makes its account.
    /// </summary>
    public Account login(string _name, string _password = "secret")
    {
        submitLogin(_name, _password);
        runUntil(() => WCGGStageMain.instance.isInited && WCGGGUIWndMainLeftBar.instance.isShow, 60);
        return account(_name);
    }

    /// <summary>
    /// From the login screen: the account button, then the name and password and the login
    /// window's enter button; the answer is left to the caller.
    /// </summary>
    public void submitLogin(string _name, string _password)
    {
        runUntil(() => isShown(WCGPGUIWndLoginWay.instance.wnd) || isShown(WCGPGUIWndLoginedSelect.instance.wnd), 60);
        tap(isShown(WCGPGUIWndLoginWay.instance.wnd) ? WCGPGUIWndLoginWay.instance.wnd.btnMJAccount : WCGPGUIWndLoginedSelect.instance.wnd.btnOther);
        runUntil(() => isShown(WCGPGUIWndLogin.instance.wnd));
        WCGPGUIWndLogin.instance.wnd.userName.text = _name;
        WCGPGUIWndLogin.instance.wnd.passWord.text = _password;
        tap(WCGPGUIWndLogin.instance.wnd.enterBtn);
    }

    /// <summary>
    /// On a phone build (playOnDevice): the login screen signs in by itself through the platform
    /// SDK with the login config's one login platform (a new device gets a new platform account),
    /// then the login server (the platform account's id as the name) and the game server; runs to
    /// the main scene and gives the server stand-in's account.
    /// </summary>
    public Account signIn()
    {
        runUntil(() => WCGGStageMain.instance.isInited && WCGGGUIWndMainLeftBar.instance.isShow, 60);
        lock (servers.world.lockObj)
            return servers.world.findAccount(WCGGSClientListener.instance.UID);
    }

    /// <summary>
    /// From the main scene: the settings' sign-out and its confirmation, which leave for the login
    /// stage.
    /// </summary>
    public void signOut()
    {
        tap(WCGGGUIWndMainTopBar.instance.wnd.settingsBtn);
        runUntil(() => WCGGGUIWndSettingsBasic.instance.isShow);
        tap(WCGGGUIWndSettingsBasic.instance.wnd.signOutbtn);
        WCGPGUIWndMes_TwoBtn confirm = WCGSingleton<WCGPGUIWndMes_TwoBtn>.instance;
        runUntil(() => isShown(confirm.wnd));
        tap(confirm.wnd.leftBtn);
    }

    /// <summary>
    /// Makes the server stand-in's account of that name with a saved lineup, selected, as a
    /// player who edited a team before: team config 1 of race 1000, soldier 100101 and, with
    /// _withHero, hero 100201.
    /// </summary>
    public Account createAccountWithLineup(string _name, bool _withHero)
    {
        lock (servers.world.lockObj)
        {
            Account account = servers.world.createAccount(_name, "secret");
            Common.Common_Lineup lineup = new Common.Common_Lineup();
            lineup.setRaceId(1000);
            lineup.setCityLvl(1);
            Common.Common_ActorInfo soldier = new Common.Common_ActorInfo();
            soldier.setActorId(100101);
            soldier.setLvl(1);
            lineup.getActorList().Add(soldier);
            if (_withHero)
            {
                Common.Common_ActorInfo hero = new Common.Common_ActorInfo();
                hero.setActorId(100201);
                hero.setLvl(1);
                lineup.getHeroActorList().Add(hero);
            }
            account.lineups[new KeyValuePair<long, long>(1, 1000)] = lineup;
            account.selectedTeamConfigID = 1;
            account.selectedRace = 1000;
            return account;
        }
    }

    /// <summary>The server stand-in's account of that name, or null.</summary>
    public Account account(string _name)
    {
        lock (servers.world.lockObj)
        {
            Account found;
            servers.world.accountsByName.TryGetValue(_name, out found);
            return found;
        }
    }

    /// <summary>
    /// Runs frames (1/30 s each) until _done holds, for at most _seconds of real time; fails on
    /// an exception the game logged, or when _done still does not hold.
    /// </summary>
    public void runUntil(Func<bool> _done, double _seconds = 30)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (!_done() && exceptions.Count == 0 && watch.Elapsed.TotalSeconds < _seconds)
            EngineLoop.runFrame(1f / 30f);
        Assert.True(0 == exceptions.Count, string.Join("\n", exceptions));
        Assert.True(_done(), "not reached within " + _seconds + " s");
    }

    /// <summary>
    /// Runs frames for _seconds of real time (the server's answers arrive meanwhile); fails on an
    /// exception the game logged.
    /// </summary>
    public void runFor(double _seconds)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (exceptions.Count == 0 && watch.Elapsed.TotalSeconds < _seconds)
            EngineLoop.runFrame(1f / 30f);
        Assert.True(0 == exceptions.Count, string.Join("\n", exceptions));
    }

    /// <summary>
    /// A click on the object, as the event system hands it on.
    /// </summary>
    public static void tap(GameObject _go)
    {
        ALUGUIEventTriggerListener listener = _go.GetComponent<ALUGUIEventTriggerListener>();
        PointerEventData tap = new PointerEventData(null);
        listener.OnPointerDown(tap);
        listener.OnPointerUp(tap);
        listener.OnPointerClick(tap);
    }

    /// <summary>
    /// A finger pressed on the object where it shows, moved to _to (screen pixels) in _steps
    /// moves, a frame apart, and lifted there, as the event system hands a drag on: the press, the
    /// drag's begin, each move and, at the lift, the release and the drag's end, each to the
    /// handlers of its kind on the object.
    /// </summary>
    public void drag(GameObject _go, Vector2 _to, int _steps = 4)
    {
        Vector2 from = screenPoint(_go);
        PointerEventData data = new PointerEventData(null) { position = from, pressPosition = from };
        _handOn<IPointerDownHandler>(_go, _h => _h.OnPointerDown(data));
        _handOn<IBeginDragHandler>(_go, _h => _h.OnBeginDrag(data));
        for (int i = 1; i <= _steps; i++)
        {
            EngineLoop.runFrame(1f / 30f);
            data.position = from + (_to - from) * ((float)i / _steps);
            _handOn<IDragHandler>(_go, _h => _h.OnDrag(data));
        }
        _handOn<IPointerUpHandler>(_go, _h => _h.OnPointerUp(data));
        _handOn<IEndDragHandler>(_go, _h => _h.OnEndDrag(data));
    }

    /// <summary>Where a window's part shows on the screen.</summary>
    public static Vector2 screenPoint(GameObject _go)
    {
        return RectTransformUtility.WorldToScreenPoint(WCGSingleton<WCGGame>.instance.mainCamera.fullCanvas.worldCamera, _go.transform.position);
    }

    /// <summary>Where the battle's camera shows the ground of the map's cell (x, z).</summary>
    public static Vector2 screenPoint(int _x, int _z)
    {
        Vector3 point = WCGCameraController.instance.controlCamera.WorldToScreenPoint(new Vector3(_x, 0, _z));
        return new Vector2(point.x, point.y);
    }

    /// <summary>
    /// A finger (the mouse's left button) pressed on the battle's map where the cell (x, z) shows
    /// and lifted there a frame later, as the battle's input reads it.
    /// </summary>
    public void tap(int _x, int _z)
    {
        Vector2 point = screenPoint(_x, _z);
        Input.setMouse(point, true);
        EngineLoop.runFrame(1f / 30f);
        Input.setMouse(point, false);
        EngineLoop.runFrame(1f / 30f);
    }

    static void _handOn<T>(GameObject _go, Action<T> _event)
    {
        foreach (T handler in _go.GetComponentsInChildren<T>(true))
        {
            if (((Component)(object)handler).gameObject == _go)
                _event(handler);
        }
    }

    public static bool isShown(MonoBehaviour _wnd)
    {
        return null != _wnd && _wnd.gameObject.activeInHierarchy;
    }

    /// <summary>
    /// The container's items on show (the copies of its hidden template), in their order.
    /// </summary>
    public static List<T> shownCells<T>(_TALUGUIMonoContainerWnd<T> _container) where T : _AALBasicUIWndMono
    {
        List<T> cells = new List<T>(_container.GetComponentsInChildren<T>());
        cells.Remove(_container.itemTemplate);
        return cells;
    }

    #region the engine alone
    /// <summary>
    /// The framework's main MonoBehaviour without the game's start (that is WCGMainCameraMono's).
    /// </summary>
    class TestMain : _AALMonoMain
    {
        public override int curVersionNum { get { return 1; } }
        public override void onClickVersionLowerErr() { }
    }

    /// <summary>
    /// A new empty folder in the temp folder (for persistent data, or a remote folder).
    /// </summary>
    public static string newDataPath()
    {
        string path = Path.Combine(Path.GetTempPath(), "wcg_test_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(path);
        return path;
    }

    /// <summary>
    /// The engine alone: reset onto new persistent data, the framework's main MonoBehaviour made
    /// (TestMain: its UI root and task manager, no game start) and its first frame run.
    /// </summary>
    public static void startMain()
    {
        EngineLoop.reset(newDataPath());
        new GameObject("main").AddComponent<TestMain>();
        EngineLoop.runFrame(0.02f);
    }

    /// <summary>
    /// The game's tables, read as the boot reads them (WCGRefCoreMgr.InitAllRefCore); frames run
    /// until all are in.
    /// </summary>
    public static void loadTables()
    {
        bool loaded = false;
        WCGSingleton<WCGRefCoreMgr>.instance.InitAllRefCore(() => loaded = true);
        for (int i = 0; i < 100 && !loaded; i++)
            EngineLoop.runFrame(0.02f);
        Assert.True(loaded);
    }

    /// <summary>
    /// Writes the bundles (asset path, file text) into the patch folder of a resource set (as
    /// ALResourceCore reads it: persistentDataPath/&lt;folder&gt;), with the patch list naming them.
    /// </summary>
    public static void writePatch(string _folder, params (string assetPath, string text)[] _bundles)
    {
        List<string> patchList = new List<string>();
        foreach ((string assetPath, string text) in _bundles)
        {
            string file = Path.Combine(_folder, assetPath);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, text);
            patchList.Add("{ \"assetPath\": \"" + assetPath + "\", \"versionNum\": 1, \"fileSize\": 0 }");
        }
        File.WriteAllText(Path.Combine(_folder, "patch_version.json"), "[ " + string.Join(", ", patchList) + " ]");
    }

    /// <summary>
    /// Adds to _exceptions each exception the game logs from now on; gives the handler, which
    /// Application.logMessageReceived -= stops.
    /// </summary>
    public static Application.LogCallback collectExceptions(List<string> _exceptions)
    {
        Application.LogCallback onLog = (_condition, _stackTrace, _type) =>
        {
            if (_type == LogType.Exception)
                _exceptions.Add(_condition + "\n" + _stackTrace);
        };
        Application.logMessageReceived += onLog;
        return onLog;
    }
    #endregion

    #region the new process
    /// <summary>
    /// Loads this assembly afresh in a new load context, finds _body's method there (by its token:
    /// the same file), and hands it to _runner of the fresh GameRun.
    /// </summary>
    static void _inNewProcess(Delegate _body, string _runner)
    {
        if (null != _body.Target && _body.Target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Length > 0)
            throw new ArgumentException("The body captures variables of this process, which the new one can't see.");
        NewProcessContext context = new NewProcessContext();
        try
        {
            using (context.EnterContextualReflection())
            {
                Assembly tests = context.LoadFromAssemblyPath(typeof(GameRun).Assembly.Location);
                MethodBase body = tests.ManifestModule.ResolveMethod(_body.Method.MetadataToken);
                object target = null == _body.Target ? null : Activator.CreateInstance(body.DeclaringType, true);
                MethodInfo runner = tests.GetType(typeof(GameRun).FullName).GetMethod(_runner, BindingFlags.NonPublic | BindingFlags.Static);
                _invoke(runner, null, body, target);
            }
        }
        finally
        {
            context.Unload();
        }
    }

    static void _playHere(MethodBase _body, object _target)
    {
        using (GameRun game = start())
            _invoke(_body, _target, game);
    }

    static void _playOnDeviceHere(MethodBase _body, object _target)
    {
        using (GameRun game = start(true, true))
            _invoke(_body, _target, game);
    }

    static void _invokeHere(MethodBase _body, object _target)
    {
        _invoke(_body, _target);
    }

    static void _invoke(MethodBase _method, object _target, params object[] _args)
    {
        try
        {
            _method.Invoke(_target, _args);
        }
        catch (TargetInvocationException e)
        {
            ExceptionDispatchInfo.Capture(e.InnerException).Throw();
        }
    }

    class NewProcessContext : AssemblyLoadContext
    {
        public NewProcessContext() : base(true)
        {
        }

        protected override Assembly Load(AssemblyName _name)
        {
            // The test framework's assemblies are shared with the runner.
            string path = Path.Combine(AppContext.BaseDirectory, _name.Name + ".dll");
            if (_name.Name.StartsWith("xunit") || !File.Exists(path))
                return null;
            return LoadFromAssemblyPath(path);
        }
    }
    #endregion
}
