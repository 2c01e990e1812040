/*
 * These xUnit tests drive the GarvaFen core only through its public calls and check the effects
 * through hooks, logs and counters kept by small test subclasses. Scenes, stages, the task manager
 * and the main mono are reached through shared instances, so state left by one test is seen by the
 * next. The EngineLoop collection makes the tests run one at a time. Tests that need the main loop
 * call GameRun.startMain first and then advance time with EngineLoop.runFrame, since queued tasks
 * and load delegates run only inside a frame.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GarvaFen;
using UnityEngine;
using Xunit;

/// <summary>
/// The GarvaFen core the jobs rest on: scene and stage order, step counters, pools, the mono task
/// manager run by the main MonoBehaviour, and a table loaded from a ScriptableObject bundle.
/// </summary>
[Collection("EngineLoop")]
public class FrameworkCoreTests
{
    /// <summary>
    /// Both TestScenes log into the same list with their name as prefix, so the order of hooks
    /// across two scenes can be checked as one list. Both use the UI deal type, so they compete for
    /// the same current-scene slot.
    /// </summary>
    class TestScene : _AALBasicScene
    {
        public readonly List<string> log;
        readonly string _m_sName;
        public TestScene(string _name, List<string> _log) : base(EALSceneDealType.UI) { _m_sName = _name; log = _log; }
        protected override void _onEnterScene() { log.Add(_m_sName + ".enter"); }
        protected override void _onQuitScene() { log.Add(_m_sName + ".quit"); }
        protected override void _onSceneInited() { log.Add(_m_sName + ".inited"); }
    }

    /// <summary>
    /// Its hooks do nothing; only its isEntered state is checked.
    /// </summary>
    class TestAdditionScene : _AALBasicAdditionScene
    {
        public TestAdditionScene() : base(EALSceneDealType.UI) { }
        protected override void _onEnterScene() { }
        protected override void _onQuitScene() { }
        protected override void _onSceneInited() { }
    }

    class TestStage : _AALBasicGameStage
    {
        public int quitCount;
        protected override void _onEnterStage() { }
        /// <summary>
        /// quitCount lets a test check that entering another stage quit this one exactly once.
        /// </summary>
        protected override void _onQuitStage() { quitCount++; }
    }

    class PoolItem { public bool isReset; public bool isDiscarded; }

    /// <summary>
    /// The test expects init to make one item and the cache to hold at most two pushed back items,
    /// discarding a third.
    /// </summary>
    class TestPool : _AALCacheController<PoolItem, PoolItem>
    {
        public int createCount;
        public TestPool() : base(1, 2) { }
        /// <summary>
        /// createCount counts every item made, so the test can tell reused items from new ones.
        /// </summary>
        protected override PoolItem _createItem(PoolItem _template) { createCount++; return new PoolItem(); }
        protected override string _warningTxt { get { return "TestPool"; } }
        protected override void _discardItem(PoolItem _item) { _item.isDiscarded = true; }
        protected override void _onInit(PoolItem _template) { }
        protected override void _resetItem(PoolItem _item) { _item.isReset = true; }
    }

    /// <summary>
    /// Each deal adds the task's name to a shared list, so the list shows the order in which the
    /// manager ran its tasks.
    /// </summary>
    class RecordTask : _IALBaseMonoTask
    {
        readonly List<string> _m_lLog;
        readonly string _m_sName;
        public RecordTask(string _name, List<string> _log) { _m_sName = _name; _m_lLog = _log; }
        public void deal() { _m_lLog.Add(_m_sName); }
    }

    [Fact]
    public void SceneEntersAfterTheCurrentQuitsAndRunsInitDelegatesOnceInited()
    {
        List<string> _log = new List<string>();
        TestScene _login = new TestScene("login", _log);
        TestScene _main = new TestScene("main", _log);

        // Entering main quits login first: "login.quit" comes before "main.enter" in the expected
        // log.
        _login.enterScene();
        _login.setSceneInited();
        _main.enterScene();
        // Both delegates wait, because main is not inited yet. At setSceneInited the init delegate
        // runs before the enter delegate.
        _main.regInitDelegate(() => _log.Add("main.initDelegate"));
        _main.regEnterDelegate(() => _log.Add("main.enterDelegate"));
        Assert.Same(_main, ALSceneCore.instance.getCurScene(EALSceneDealType.UI));
        // The int overload, given the UI owner type value, returns the same scene as the
        // EALSceneDealType overload.
        Assert.Same(_main, ALSceneCore.instance.getCurScene((int)ENum_ALSceneOwnerType.UI));
        Assert.False(_main.isInited);

        _main.setSceneInited();
        // Entering an entered scene does nothing; a delegate on an inited scene runs at once.
        _main.enterScene();
        _main.regInitDelegate(() => _log.Add("main.lateDelegate"));

        Assert.Equal(new[] { "login.enter", "login.inited", "login.quit", "main.enter", "main.inited",
                             "main.initDelegate", "main.enterDelegate", "main.lateDelegate" }, _log);
        Assert.False(_login.isEntered);
        // Quits main so the UI slot does not carry into other tests.
        ALSceneCore.instance.quitCurScene(EALSceneDealType.UI);
    }

    [Fact]
    public void QuitDropsWaitingInitDelegatesAndRunsQuitDelegatesOnce()
    {
        List<string> _log = new List<string>();
        TestScene _scene = new TestScene("s", _log);
        // A quit delegate registered before the scene is entered still runs at its quit.
        _scene.regQuitDelegate(() => _log.Add("quitDelegate"));
        _scene.enterScene();
        _scene.regInitDelegate(() => _log.Add("initDelegate"));
        _scene.quitScene();
        // A load ending after the quit no longer inits the scene.
        _scene.setSceneInited();
        // The second quit adds nothing: quitDelegate appears once in the expected log.
        _scene.quitScene();

        Assert.Equal(new[] { "s.enter", "s.quit", "quitDelegate" }, _log);
        Assert.False(_scene.isInited);
        Assert.Null(ALSceneCore.instance.getCurScene(EALSceneDealType.UI));
    }

    [Fact]
    public void AdditionScenesStayBesideTheSceneUntilAllAreQuit()
    {
        TestScene _scene = new TestScene("s", new List<string>());
        TestAdditionScene _add1 = new TestAdditionScene();
        TestAdditionScene _add2 = new TestAdditionScene();
        _scene.enterScene();
        _add1.enterScene();
        _add2.enterScene();
        Assert.True(_scene.isEntered && _add1.isEntered && _add2.isEntered);

        // Quits both addition scenes and leaves the main UI scene entered.
        ALSceneCore.instance.quitAllAdditionScene(EALSceneDealType.UI);
        Assert.False(_add1.isEntered || _add2.isEntered);
        Assert.True(_scene.isEntered);
        _scene.quitScene();
    }

    [Fact]
    public void StageEnteringQuitsTheCurrentStageAndItsWaitingDelegates()
    {
        TestStage _first = new TestStage();
        TestStage _second = new TestStage();
        int _firstInits = 0;
        int _quits = 0;

        _first.enterStage();
        _first.regInitDelegate(() => _firstInits++);
        _first.regQuitDelegate(() => _quits++);
        // Entering the second stage quits the first. This drops the first stage's waiting init
        // delegate and runs its quit delegate once, so the late setStageInited on the first stage
        // runs nothing.
        _second.enterStage();
        _first.setStageInited();

        Assert.Same(_second, ALGameStageCore.instance.curGameStage);
        Assert.Equal(1, _first.quitCount);
        Assert.Equal(0, _firstInits);
        Assert.Equal(1, _quits);

        int _secondInits = 0;
        _second.setStageInited();
        // The stage is already inited, so the delegate runs at once and _secondInits becomes 1.
        _second.regInitDelegate(() => _secondInits++);
        Assert.Equal(1, _secondInits);
    }

    [Fact]
    public void StepCounterRunsDoneDelegatesOnceInOrderAtTheTotal()
    {
        List<int> _log = new List<int>();
        ALStepCounter _counter = new ALStepCounter();
        // Trace: delegate 1 is registered at a total of 0, the total becomes 2, and delegate 2 is
        // added. The first done step (1 of 2) runs nothing. The second reaches 2 and runs 1, then
        // 2. The third step, past the total, does not run them again.
        _counter.regAllDoneDelegate(() => _log.Add(1));
        _counter.chgTotalStepCount(2);
        _counter.regAllDoneDelegate(() => _log.Add(2));
        _counter.addDoneStepCount();
        Assert.Empty(_log);
        _counter.addDoneStepCount();
        _counter.addDoneStepCount();
        Assert.Equal(new[] { 1, 2 }, _log);

        // Once done, a new delegate runs at once.
        _counter.regAllDoneDelegate(() => _log.Add(3));
        Assert.Equal(new[] { 1, 2, 3 }, _log);

        // resetAll drops what waits; a total of 0 is never done.
        _counter.resetAll();
        _counter.regAllDoneDelegate(() => _log.Add(4));
        Assert.Equal(0, _counter.totalStep);
        // This reset drops delegate 4, so reaching the new total of 1 with one step leaves the log
        // at 1, 2, 3.
        _counter.resetAll();
        _counter.chgTotalStepCount(1);
        _counter.addDoneStepCount();
        Assert.Equal(new[] { 1, 2, 3 }, _log);
    }

    [Fact]
    public void PoolReusesResetItemsRefusesDoublePushAndDiscardsOverMax()
    {
        TestPool _pool = new TestPool();
        // Init makes one item from the template.
        _pool.init(new PoolItem());
        Assert.Equal(1, _pool.createCount);

        PoolItem _a = _pool.popItem();
        PoolItem _b = _pool.popItem();
        // Three pops raise createCount from 1 to 3, so one pop is served by the item init made.
        PoolItem _c = _pool.popItem();
        Assert.Equal(3, _pool.createCount);
        Assert.NotSame(_a, _b);

        // New items are handed out as made; a pushed back one is reset.
        Assert.False(_a.isReset || _c.isReset);
        _pool.pushBackCacheItem(_a);
        // The second push of the same item is refused, so _a takes one cache place.
        _pool.pushBackCacheItem(_a);
        Assert.True(_a.isReset);
        _pool.pushBackCacheItem(_b);
        // _c is the third distinct item pushed, over the limit of two, so it is discarded.
        _pool.pushBackCacheItem(_c);
        Assert.True(_c.isDiscarded);

        // Pops take the last pushed item first, and no new item is made.
        Assert.Same(_b, _pool.popItem());
        Assert.Same(_a, _pool.popItem());
        Assert.Equal(3, _pool.createCount);

        _pool.pushBackCacheItem(_a);
        // discard passes the cached _a to _discardItem.
        _pool.discard();
        Assert.True(_a.isDiscarded);
    }

    [Fact]
    public void MainRunsTasksInOrderNextFrameTasksAFrameLaterAndDelayedOnesWhenDue()
    {
        GameRun.startMain();
        List<string> _log = new List<string>();
        // The next-frame task is queued first, yet it logs before "a" in the first frame. The task
        // added from another thread is joined before the frame and runs on the main loop in that
        // same frame, after "a".
        ALMonoTaskMgr.instance.addNextFrameTask(new RecordTask("next", _log));
        ALMonoTaskMgr.instance.addMonoTask(new RecordTask("a", _log));
        // It is due after 0.5 s. Frames of 0.1 s four times make 0.4 s, still short, so "delay" is
        // absent at the check below.
        ALMonoTaskMgr.instance.addMonoTask(new RecordTask("delay", _log), 0.5f);
        System.Threading.Thread _thread = new System.Threading.Thread(() => ALMonoTaskMgr.instance.addMonoTask(new RecordTask("thread", _log)));
        _thread.Start();
        _thread.Join();

        EngineLoop.runFrame(0.1f);
        Assert.Equal(new[] { "next", "a", "thread" }, _log);

        // A task that queues itself for the next frame from its deal runs once a frame.
        int _frames = 0;
        // The task runs once in each of the three frames until setDisable stops it.
        WCGFrameCommonTask _repeat = WCGFrameCommonTask.startTask(() => _frames++);
        EngineLoop.runFrame(0.1f);
        EngineLoop.runFrame(0.1f);
        EngineLoop.runFrame(0.1f);
        Assert.Equal(3, _frames);
        _repeat.setDisable();
        Assert.DoesNotContain("delay", _log);

        // 0.4 + 0.3 = 0.7 s, which is past 0.5, so "delay" runs now.
        EngineLoop.runFrame(0.3f);
        Assert.Equal(new[] { "next", "a", "thread", "delay" }, _log);

        // With a count of 2, the action has not run after one frame and has run after the second.
        ALMonoTaskMgr.instance.addNextFrameTask(ALFrameDelayActionMonoTask.createCommonActionTask(2, () => _log.Add("frameDelay")));
        EngineLoop.runFrame(0.1f);
        Assert.DoesNotContain("frameDelay", _log);
        EngineLoop.runFrame(0.1f);
        Assert.Contains("frameDelay", _log);
    }

    [Fact]
    public void TableLoadsFromItsPatchedScriptableObjectBundleOnTheMainLoop()
    {
        GameRun.startMain();
        // Writes a bundle under persistentDataPath/wcg_test. Its JSON describes the quick_message
        // object as a WCGSOQuickMessageRefSet with rows 7 and 9.
        GameRun.writePatch(Path.Combine(Application.persistentDataPath, "wcg_test"), ("refdata/test_refdata.unity3d",
            "{ \"quick_message\": { \"type\": \"WCGSOQuickMessageRefSet\", \"fields\": { \"refList\": ["
            + "{ \"id\": 7, \"message_text\": \"#*gg\", \"is_default\": true }, { \"id\": 9, \"message_text\": \"#*hi\" } ] } } }"));

        // The core name matches the patch folder written above.
        ALResourceCore _core = new ALResourceCore("wcg_test");
        WCGSOQuickMessageRefSet _set = null;
        bool _lateAfterLoad = false;
        _core.loadAsset("refdata/test_refdata.unity3d",
            (_isSuc, _assetObj) => { _set = _assetObj.load(WCGSOQuickMessageRefSet.objName) as WCGSOQuickMessageRefSet; },
            (_isSuc, _assetObj) => { _lateAfterLoad = null != _set; });
        // Delegates never run inside loadAsset.
        Assert.Null(_set);

        EngineLoop.runFrame(0.02f);
        Assert.NotNull(_set);
        Assert.True(_lateAfterLoad);
        // Rows keep their JSON order and ids, and the first row's is_default is read as true.
        Assert.Equal(new long[] { 7, 9 }, _set.refList.ConvertAll(_row => _row._refId));
        Assert.True(_set.refList[0].is_default);

        bool? _missing = null;
        // A path with no bundle still calls the delegate after a frame, with false.
        _core.loadAsset("refdata/none.unity3d", (_isSuc, _assetObj) => { _missing = _isSuc; });
        EngineLoop.runFrame(0.02f);
        Assert.False(_missing);
    }

    [Fact]
    public void LoadUIPutsAWindowCopyOnItsLayerNodeInLayerOrder()
    {
        GameRun.startMain();
        GameObject _prefab = new GameObject("tip_prefab");
        _prefab.AddComponent<WCGGGUIMonoActorToolTip>();

        // Each loadUI call makes a copy of the prefab named "tip". It places the copy under a
        // child node of uiRootRectTrans named after the layer, and the NORMAL node sits before the
        // TOP node among its siblings.
        _AALBasicUIWndMono _top = _AALMonoMain.instance.loadUI(_prefab, "tip", EALUIWndLayer.TOP);
        _AALBasicUIWndMono _normal = _AALMonoMain.instance.loadUI(_prefab, "tip", EALUIWndLayer.NORMAL);

        Assert.IsType<WCGGGUIMonoActorToolTip>(_top);
        Assert.NotSame(_prefab, _top.gameObject);
        Assert.Equal("tip", _top.gameObject.name);
        Transform _topLayer = _top.transform.parent;
        Transform _normalLayer = _normal.transform.parent;
        Assert.Equal("TOP", _topLayer.name);
        Assert.Same(_AALMonoMain.instance.uiRootRectTrans, _topLayer.parent);
        Assert.True(_normalLayer.GetSiblingIndex() < _topLayer.GetSiblingIndex());

        // An object without a window mono gives null.
        Assert.Null(_AALMonoMain.instance.loadUI(new GameObject("plain"), "plain", EALUIWndLayer.NORMAL));
    }

    [Fact]
    public void RemoteVersionListPicksTheBundlesToUpdateAndAMissingListUpdatesNothing()
    {
        GameRun.startMain();
        string _remote = GameRun.newDataPath();
        // The list gives a version of 12 and two bundles, one at version 2 with 100 bytes and one
        // at version 0 with 50 bytes.
        File.WriteAllText(Path.Combine(_remote, "version.json"), "{ \"versionNum\": 12, \"assetList\": ["
            + "{ \"assetPath\": \"gui/a.unity3d\", \"versionNum\": 2, \"fileSize\": 100 },"
            + "{ \"assetPath\": \"gui/b.unity3d\", \"versionNum\": 0, \"fileSize\": 50 } ] }");

        ALResourceCore _core = new ALResourceCore("wcg_remote");
        ALResourceCore _noListCore = new ALResourceCore("wcg_remote_none");
        int _initCount = 0;
        _core.initRemoteResLoadMgr(new Uri(_remote).AbsoluteUri, 3, 3, true, () => _initCount++);
        _noListCore.initRemoteResLoadMgr(new Uri(Path.Combine(_remote, "none")).AbsoluteUri, 3, 3, true, () => _initCount++);
        // Runs up to ten frames until both cores have called their init delegate.
        for (int i = 0; i < 10 && _initCount < 2; i++)
        {
            EngineLoop.runFrame(0.02f);
        }
        Assert.Equal(2, _initCount);
        Assert.Equal(12, _core.remoteVersionNum);
        // A missing list still ends init, leaving the remote version at 0.
        Assert.Equal(0, _noListCore.remoteVersionNum);

        long _updateSize = -1;
        bool _isDone = false;
        // Only gui/a.unity3d's 100 bytes are counted; gui/b.unity3d, listed at version 0, is not.
        // The done delegate has not run at this point.
        _core.updateAllRes(null, () => _isDone = true, (_totalSize, _dealFunc) => _updateSize = _totalSize);
        Assert.Equal(100, _updateSize);
        Assert.False(_isDone);

        // With no remote list there is nothing to update, so the done delegate runs at once.
        _noListCore.updateAllRes(null, () => _isDone = true, (_totalSize, _dealFunc) => _updateSize = _totalSize);
        Assert.True(_isDone);
    }
}
