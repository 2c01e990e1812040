/*
 * Drives the GarvaFen window classes through small subclasses that fill the abstract hooks with
 * fixed asset paths, a null texture cache and logging or counting callbacks. Most facts call
 * GameRun.startMain and advance time with EngineLoop.runFrame, because the assertions expect
 * bundle reads and object destruction to finish only on a frame. Objects are built in code or
 * loaded from the patch that _writeGuiBundle writes. After each call the facts check loaded, shown
 * and discarded state and callback counts, and the last fact covers the ALUGUICommon helpers on a
 * button, a bar and a label.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The GarvaFen window framework the jobs rest on: a window group loaded from its bundle, shown,
/// hidden and discarded; a scrolled grid filled from data; item containers; sub-prefab objects;
/// and the ALUGUICommon wiring of taps.
/// </summary>
[Collection("EngineLoop")]
public class WindowFrameworkTests
{
    /// <summary>
    /// Component type that the patched bundle names for win_test; the first fact expects txtTitle
    /// to be set once the window loads.
    /// </summary>
    public class WndTestMono : _AALBasicUIWndMono
    {
        public Text txtTitle;
    }

    /// <summary>
    /// Item component shared by the grid and container facts; TestGrid writes each row's string
    /// into txt, which _newItemTemplate creates.
    /// </summary>
    public class ItemTestMono : _TALUGUIMonoGridItem
    {
        public Text txt;
    }

    /// <summary>
    /// Grid component whose spaceSize, scrollRect and itemTemplate the grid fact assigns by hand.
    /// </summary>
    public class GridTestMono : _TALUGUIMonoGridWnd<ItemTestMono>
    {
    }

    public class ContainerTestMono : _TALUGUIMonoContainerWnd<ItemTestMono>
    {
    }

    /// <summary>
    /// Component type for the tag_test entry of the bundle, loaded through TestTag.
    /// </summary>
    public class TagTestMono : ALBasicSubPrefabMono
    {
    }

    /// <summary>
    /// Window on the NORMAL layer whose object name comes from the constructor, so one class serves
    /// both win_test, which exists in the bundle, and win_none, which does not. Each hook appends
    /// to log, and the facts compare the whole list to check the order of calls and that a repeated
    /// show or hide fires its hook once.
    /// </summary>
    class TestWnd : _ATALBasicUIWnd<WndTestMono>
    {
        public readonly List<string> log = new List<string>();
        readonly ALResourceCore _m_rcCore;
        readonly string _m_sObjName;
        public TestWnd(ALResourceCore _core, string _objName) : base(EALUIWndLayer.NORMAL) { _m_rcCore = _core; _m_sObjName = _objName; }
        protected override string _monoAssetPath { get { return "gui/test_gui.unity3d"; } }
        protected override string _monoObjName { get { return _m_sObjName; } }
        protected override ALResourceCore _resourceCore { get { return _m_rcCore; } }
        protected override Texture _defaultReplaceTexture { get { return null; } }
        protected override _AALUITextureCacheMgr _textureCacheMgr { get { return null; } }
        protected override void _onShowWnd() { log.Add("show"); }
        protected override void _onHideWnd() { log.Add("hide"); }
        protected override void _onReset() { log.Add("reset"); }
        protected override void _onDiscard() { log.Add("discard"); }
        /// <summary>
        /// Logs the loaded object's name, so an init:none entry would mean the hook ran without an
        /// object; the missing-window fact expects no entry at all.
        /// </summary>
        protected override void _onWndInitDone() { log.Add("init:" + (null == wnd ? "none" : wnd.name)); }
    }

    /// <summary>
    /// Manager whose load list is the given objects in order, nulls and repeats included. The flag
    /// passes to the base and chooses between loading all together and loading one after another.
    /// </summary>
    class TestWndMgr : _AALUIWndMgr
    {
        readonly _AALBasicLoadObj[] _m_aObjs;
        public TestWndMgr(bool _loadTogether, params _AALBasicLoadObj[] _objs) : base(_loadTogether) { _m_aObjs = _objs; }
        protected override void _getLoadObjList(List<_AALBasicLoadObj> _recList) { _recList.AddRange(_m_aObjs); }
    }

    /// A load object whose load ends when the test says so.
    class ManualLoadObj : _AALBasicLoadObj
    {
        /// <summary>
        /// Counts how often the base started this load, which shows that a second listing of the
        /// same object does not restart it.
        /// </summary>
        public int loadOpCount;
        protected override void _loadOp() { loadOpCount++; }
        protected override void _discard() { }
        /// <summary>
        /// Ends the load when the fact decides; in a one-by-one group this is what lets the next
        /// object start.
        /// </summary>
        public void finish() { _setLoadDone(); }
    }

    /// A load object asking for its bundle itself, as the game's picture and badge loads do.
    class BundleLoadObj : _AALBasicLoadObj
    {
        /// <summary>
        /// Counts answered bundle requests; after load, discard and a second load, the fact expects
        /// 1.
        /// </summary>
        public int loadedCount;
        readonly ALResourceCore _m_rcCore;
        public BundleLoadObj(ALResourceCore _core) { _m_rcCore = _core; }
        /// <summary>
        /// Requests the same bundle the windows use, so the answer comes on the next frame.
        /// </summary>
        protected override void _loadOp() { _m_rcCore.loadAsset("gui/test_gui.unity3d", _onLoaded); }
        void _onLoaded(bool _isSuc, ALAssetBundleObj _assetObj) { loadedCount++; _setLoadDone(); }
        protected override void _discard() { }
    }

    /// <summary>
    /// Item used by both grid and container; discardCount lets the container fact check that
    /// removing an item twice, or clearing it, discards it once.
    /// </summary>
    class TestItem : _ATALUGUIBasicGridItemWnd<ItemTestMono>
    {
        public int discardCount;
        public TestItem(ItemTestMono _mono) : base(_mono) { }
        protected override Texture _defaultReplaceTexture { get { return null; } }
        protected override _AALUITextureCacheMgr _textureCacheMgr { get { return null; } }
        protected override void _onShowWnd() { }
        protected override void _onHideWnd() { }
        protected override void _onReset() { }
        protected override void _onDiscard() { discardCount++; }
        protected override void _onWndInitDone() { }
    }

    /// <summary>
    /// Grid over the strings in rows. The base calls _refreshItemwnd with a row index to fill an
    /// item, and refreshCount records each call, so the fact can tell a refresh of a row in view
    /// from one that is skipped.
    /// </summary>
    class TestGrid : _AALUGUIBasicGridSubWnd<ItemTestMono, GridTestMono, TestItem>
    {
        public List<string> rows = new List<string>();
        public int refreshCount;
        public TestGrid(GridTestMono _mono) : base(_mono) { }
        protected override Texture _defaultReplaceTexture { get { return null; } }
        protected override _AALUITextureCacheMgr _textureCacheMgr { get { return null; } }
        protected override TestItem _createItemWnd(ItemTestMono _itemMono) { return new TestItem(_itemMono); }
        protected override void _refreshItemwnd(TestItem _itemWnd, int _itemIdx)
        {
            refreshCount++;
            // Indexes rows by the index the base passes, so rows must hold at least as many
            // entries as the count given to setItemCount.
            ALUGUICommon.setLabelTxt(_itemWnd.wnd.txt, rows[_itemIdx]);
        }
        protected override void _onShowWnd() { }
        protected override void _onHideWnd() { }
        protected override void _onReset() { }
        protected override void _onDiscard() { }
        protected override void _onWndInitDone() { setItemCount(rows.Count); }
    }

    /// <summary>
    /// Container whose item factory returns null while refuseItems is set; the container fact uses
    /// this to check that a failed item is not added.
    /// </summary>
    class TestContainer : _ATALUGUISubWndBasicContainer<ItemTestMono, ContainerTestMono, TestItem>
    {
        public bool refuseItems;
        public TestContainer(ContainerTestMono _mono) : base(_mono) { }
        protected override Texture _defaultReplaceTexture { get { return null; } }
        protected override _AALUITextureCacheMgr _textureCacheMgr { get { return null; } }
        protected override TestItem _createItemWnd(ItemTestMono _itemMono) { return refuseItems ? null : new TestItem(_itemMono); }
        protected override void _onShowWnd() { }
        protected override void _onHideWnd() { }
        protected override void _onReset() { }
        protected override void _onDiscard() { }
        protected override void _onWndInitDone() { }
    }

    /// <summary>
    /// Sub-prefab loaded from tag_test under the parent given to the base; obj exposes the loaded
    /// object so the fact can check its parent, its active state and that it is null after discard.
    /// </summary>
    class TestTag : _ATALSubPrefabObj<TagTestMono>
    {
        readonly ALResourceCore _m_rcCore;
        public TestTag(ALResourceCore _core, Transform _parent) : base(_parent) { _m_rcCore = _core; }
        public TagTestMono obj { get { return _m_tObj; } }
        protected override string _monoAssetPath { get { return "gui/test_gui.unity3d"; } }
        protected override string _monoObjName { get { return "tag_test"; } }
        protected override ALResourceCore _resourceCore { get { return _m_rcCore; } }
        protected override void _onDiscard() { }
        protected override void _onHide() { }
        protected override void _onShow() { }
        protected override void _onInitDone() { }
    }

    /// A resource set whose one patched bundle, gui/test_gui.unity3d, holds a window and a tag.
    static ALResourceCore _writeGuiBundle()
    {
        // Writes a bundle description into the wcg_gui folder under the persistent data path: a
        // JSON map from object name to component type, where the + separator is .NET's notation
        // for nested type names. The returned core reads from that folder.
        GameRun.writePatch(Path.Combine(Application.persistentDataPath, "wcg_gui"), ("gui/test_gui.unity3d",
            "{ \"win_test\": { \"type\": \"WindowFrameworkTests+WndTestMono\" },"
            + " \"tag_test\": { \"type\": \"WindowFrameworkTests+TagTestMono\" } }"));
        return new ALResourceCore("wcg_gui");
    }

    static RectTransform _newRect(string _name, Transform _parent, Vector2 _size)
    {
        // SetParent with false keeps local values, so sizeDelta applies relative to the new
        // parent; a null parent leaves the object at scene root.
        RectTransform _rect = new GameObject(_name, typeof(RectTransform)).GetComponent<RectTransform>();
        _rect.SetParent(_parent, false);
        _rect.sizeDelta = _size;
        return _rect;
    }

    static ItemTestMono _newItemTemplate(Transform _parent)
    {
        ItemTestMono _template = _newRect("item", _parent, new Vector2(40f, 40f)).gameObject.AddComponent<ItemTestMono>();
        // 40 by 40 items with the grid's 10-pixel spacing put rows 50 apart in the grid fact.
        _template.width = 40f;
        _template.height = 40f;
        _template.txt = _newRect("txt", _template.transform, new Vector2(40f, 20f)).gameObject.AddComponent<Text>();
        return _template;
    }

    [Fact]
    public void WindowGroupLoadsHiddenOnTheLayerThenShowsHidesAndIsDiscarded()
    {
        GameRun.startMain();
        TestWnd _wnd = new TestWnd(_writeGuiBundle(), "win_test");
        TestWndMgr _mgr = new TestWndMgr(true, _wnd);
        int _doneCount = 0;
        // Loads both objects together; the delegate counts completions, so the fact can check it
        // fires once.
        _mgr.loadAllObj(() => _doneCount++);
        // The bundle is read on the main loop.
        Assert.False(_wnd.isLoaded);

        // After one frame the bundle read is done: the window is loaded, still hidden, and
        // parented to the layer object named NORMAL.
        EngineLoop.runFrame(0.02f);
        Assert.Equal(1, _doneCount);
        Assert.True(_wnd.isLoaded);
        Assert.NotNull(_wnd.wnd);
        Assert.False(_wnd.isShow);
        Assert.Equal("NORMAL", _wnd.go.transform.parent.name);
        Assert.NotNull(_wnd.wnd.txtTitle);

        bool _shown = false;
        // The show callback runs, and the repeated showWnd and hideWnd calls add no second show or
        // hide to the log checked below.
        _wnd.showWnd(() => _shown = true);
        _wnd.showWnd();
        Assert.True(_shown);
        Assert.True(_wnd.isShow);
        _wnd.hideWnd();
        _wnd.hideWnd();
        Assert.False(_wnd.isShow);
        Assert.Equal(new[] { "init:win_test", "show", "hide" }, _wnd.log);

        // A loaded window runs a new load delegate at once.
        int _again = 0;
        _wnd.load(() => _again++);
        Assert.Equal(1, _again);

        // Kept so it can be checked after discard; Unity's overloaded == reports a destroyed
        // object as null while the reference itself is not null, so Assert.Null would fail here.
        GameObject _oldGo = _wnd.go;
        _mgr.discardAllObj();
        // Destruction completes on the frame, so the check of _oldGo must come after it.
        EngineLoop.runFrame(0.02f);
        Assert.False(_wnd.isLoaded);
        Assert.Null(_wnd.wnd);
        Assert.True(_oldGo == null);
        Assert.Equal("discard", _wnd.log[_wnd.log.Count - 1]);

        // Discarded while its bundle loads: no window is made and the delegate never runs.
        int _lateDone = 0;
        _wnd.load(() => _lateDone++);
        _wnd.discard();
        EngineLoop.runFrame(0.02f);
        Assert.Equal(0, _lateDone);
        Assert.Null(_wnd.wnd);
    }

    [Fact]
    public void ALoadObjectDiscardedWhileItsBundleLoadsIsNotCalledBack()
    {
        GameRun.startMain();
        BundleLoadObj _obj = new BundleLoadObj(_writeGuiBundle());
        // load then discard within the same frame leaves the first bundle request outstanding when
        // the second load requests the bundle again.
        _obj.load();
        _obj.discard();
        // Loaded again before the bundle comes: only the new request is answered.
        _obj.load();
        EngineLoop.runFrame(0.02f);
        Assert.Equal(1, _obj.loadedCount);
    }

    [Fact]
    public void AWindowMissingFromItsBundleStillEndsItsLoad()
    {
        GameRun.startMain();
        // win_none names no entry in the patched bundle.
        TestWnd _wnd = new TestWnd(_writeGuiBundle(), "win_none");
        int _doneCount = 0;
        _wnd.load(() => _doneCount++);
        EngineLoop.runFrame(0.02f);

        // The scene waiting on it goes on; the window has no object and is never inited.
        Assert.Equal(1, _doneCount);
        Assert.Null(_wnd.wnd);
        bool _shown = false;
        _wnd.showWnd(() => _shown = true);
        // showWnd still runs its callback on a window with no object, and no hook is logged.
        Assert.True(_shown);
        Assert.Empty(_wnd.log);
    }

    [Fact]
    public void GroupLoadedInTurnStartsEachLoadAfterThePreviousOne()
    {
        // No engine loop is needed: ManualLoadObj ends only through finish, so the whole sequence
        // runs synchronously.
        ManualLoadObj _a = new ManualLoadObj();
        ManualLoadObj _b = new ManualLoadObj();
        int _doneCount = 0;
        // One-by-one loading of the list a, null, b, a: only a starts at once.
        TestWndMgr _mgr = new TestWndMgr(false, _a, null, _b, _a);
        _mgr.loadAllObj(() => _doneCount++);
        Assert.Equal(1, _a.loadOpCount);
        Assert.Equal(0, _b.loadOpCount);

        // Finishing a starts b, but the group is not done yet.
        _a.finish();
        Assert.Equal(1, _b.loadOpCount);
        Assert.Equal(0, _doneCount);
        _b.finish();
        // _a listed twice counts as done the second time; the null entry is skipped.
        Assert.Equal(1, _doneCount);
        Assert.Equal(1, _a.loadOpCount);

        int _emptyDone = 0;
        // A manager with an empty list calls its delegate at once.
        new TestWndMgr(true).loadAllObj(() => _emptyDone++);
        Assert.Equal(1, _emptyDone);
    }

    [Fact]
    public void GridMakesItemsForTheRowsInViewAndMovesThemOnAsItScrolls()
    {
        GameRun.startMain();
        // Grid and scroll view are both 100 by 100, and the content is anchored and pivoted at
        // top-left, so item positions count down from 0.
        GridTestMono _gridMono = _newRect("grid", null, new Vector2(100f, 100f)).gameObject.AddComponent<GridTestMono>();
        _gridMono.spaceSize = new Vector2(10f, 10f);
        _gridMono.scrollRect = _newRect("scroll", _gridMono.transform, new Vector2(100f, 100f)).gameObject.AddComponent<ScrollRect>();
        RectTransform _content = _newRect("content", _gridMono.scrollRect.transform, new Vector2(100f, 0f));
        _content.anchorMin = new Vector2(0f, 1f);
        _content.anchorMax = new Vector2(0f, 1f);
        _content.pivot = new Vector2(0f, 1f);
        _gridMono.scrollRect.content = _content;
        // The template is a child of content, so content's child 0 is the template and the items
        // follow from index 1.
        _gridMono.itemTemplate = _newItemTemplate(_content);

        TestGrid _grid = new TestGrid(_gridMono);
        Assert.Equal(0, _grid.totalCount);
        for (int i = 0; i < 10; i++) _grid.rows.Add("row" + i);
        // Builds items only for rows in view: the template plus 3 items makes 4 children.
        _grid.setItemCount(_grid.rows.Count);

        // Rows 50 apart in a view 100 high: three items (a line more than fit) for rows 0 to 2.
        Assert.False(_gridMono.itemTemplate.gameObject.activeSelf);
        Assert.Equal(4, _content.childCount);
        // Ten rows of 40 with nine gaps of 10: 400 + 90 = 490; the scroll range is 490 minus the
        // 100-pixel view, 390.
        Assert.Equal(490f, _grid.allHeight);
        Assert.Equal(390f, _grid.scrollBarHeight);
        Assert.Equal(490f, _content.rect.height);
        Assert.Equal("row2", _content.GetChild(3).GetComponent<ItemTestMono>().txt.text);
        // Row 2 sits 2 × 50 = 100 pixels below the top.
        Assert.Equal(new Vector2(0f, -100f), _content.GetChild(3).GetComponent<RectTransform>().anchoredPosition);

        // A quarter of the way down, the view's top edge is in row 1 (97.5 / 50).
        _grid.moveToVerticalRate(0.25f);
        // Unity's verticalNormalizedPosition is 1 at the top, so a rate of 0.25 down is 0.75; the
        // items now show rows 1 to 3.
        Assert.Equal(0.75f, _gridMono.scrollRect.verticalNormalizedPosition, 3);
        Assert.Equal("row1", _content.GetChild(1).GetComponent<ItemTestMono>().txt.text);
        Assert.Equal("row3", _content.GetChild(3).GetComponent<ItemTestMono>().txt.text);
        Assert.Equal(new Vector2(0f, -50f), _content.GetChild(1).GetComponent<RectTransform>().anchoredPosition);

        // A refresh of a row out of view does nothing; one in view refreshes its item only.
        int _refreshCount = _grid.refreshCount;
        _grid.rows[2] = "row2 new";
        // Row 0 left the view with the scroll, so its refresh is skipped; row 2 is held by child 2
        // and refreshes once.
        _grid.forceRefreshItem(0);
        _grid.forceRefreshItem(2);
        Assert.Equal(_refreshCount + 1, _grid.refreshCount);
        Assert.Equal("row2 new", _content.GetChild(2).GetComponent<ItemTestMono>().txt.text);

        // Fewer rows than items: the rest are hidden, and no new item is made.
        _grid.rows.RemoveRange(2, 8);
        // With two rows, child 2 is expected to show row 1 and child 3 to be deactivated, with no
        // child added or removed.
        _grid.setItemCount(2);
        Assert.Equal(4, _content.childCount);
        Assert.True(_content.GetChild(2).gameObject.activeSelf);
        Assert.False(_content.GetChild(3).gameObject.activeSelf);
        Assert.Equal("row1", _content.GetChild(2).GetComponent<ItemTestMono>().txt.text);
    }

    [Fact]
    public void ContainerAddsActiveCopiesOfItsTemplateAndDropsThemAgain()
    {
        GameRun.startMain();
        ContainerTestMono _mono = _newRect("container", null, new Vector2(100f, 100f)).gameObject.AddComponent<ContainerTestMono>();
        _mono.itemTemplate = _newItemTemplate(_mono.transform);
        TestContainer _container = new TestContainer(_mono);
        // Creating the container deactivates the template, so only copies are visible.
        Assert.False(_mono.itemTemplate.gameObject.activeSelf);

        TestItem _first = _container.addItemWnd();
        TestItem _second = _container.addItemWnd();
        // Each copy is loaded, active and parented to the container; the second has sibling index
        // 2 because the template holds index 0.
        Assert.True(_first.isLoaded);
        Assert.True(_first.go.activeSelf);
        Assert.Same(_mono.transform, _first.go.transform.parent);
        Assert.Equal(2, _second.go.transform.GetSiblingIndex());

        List<TestItem> _seen = new List<TestItem>();
        // refreshAllItem visits items in the order they were added.
        _container.refreshAllItem(_item => _seen.Add(_item));
        Assert.Equal(new[] { _first, _second }, _seen);

        GameObject _firstGo = _first.go;
        _container.removeItemWnd(_first);
        // A second removal of the same item is expected to do nothing more: discardCount stays 1,
        // and the object is destroyed on the frame.
        _container.removeItemWnd(_first);
        EngineLoop.runFrame(0.02f);
        Assert.Equal(1, _first.discardCount);
        Assert.True(_firstGo == null);

        // An item whose window cannot be made is not added, and its copy goes again.
        _container.refuseItems = true;
        Assert.Null(_container.addItemWnd());
        EngineLoop.runFrame(0.02f);
        // The template plus the one remaining item makes 2 children.
        Assert.Equal(2, _mono.transform.childCount);

        // clearAll empties the list that refreshAllItem walks and discards the remaining item.
        _container.clearAll();
        _seen.Clear();
        _container.refreshAllItem(_item => _seen.Add(_item));
        Assert.Empty(_seen);
        Assert.Equal(1, _second.discardCount);
    }

    [Fact]
    public void SubPrefabLoadsHiddenUnderItsParentAndShowsAndHidesIt()
    {
        GameRun.startMain();
        RectTransform _parent = _newRect("parent", null, new Vector2(100f, 100f));
        TestTag _tag = new TestTag(_writeGuiBundle(), _parent);
        // The tag's own show is the load delegate, so the tag is active once the frame finishes
        // the bundle read.
        _tag.load(_tag.show);
        EngineLoop.runFrame(0.02f);

        Assert.NotNull(_tag.obj);
        Assert.Same(_parent, _tag.obj.transform.parent);
        Assert.True(_tag.obj.gameObject.activeSelf);
        // Without a hide clip the object goes inactive at once.
        _tag.hide();
        Assert.False(_tag.obj.gameObject.activeSelf);

        GameObject _go = _tag.obj.gameObject;
        // After discard and a frame, the object is destroyed and obj returns null.
        _tag.discard();
        EngineLoop.runFrame(0.02f);
        Assert.True(_go == null);
        Assert.Null(_tag.obj);
    }

    [Fact]
    public void TapReachesEachCombinedDelegateUntilUncombinedOrTheButtonIsDisabled()
    {
        GameRun.startMain();
        GameObject _btn = new GameObject("btn", typeof(RectTransform));
        _btn.AddComponent<Button>();
        List<GameObject> _clicked = new List<GameObject>();
        Action<GameObject> _onClick = _go => _clicked.Add(_go);
        // The GameObject overload and the Button overload both add the same delegate.
        ALUGUICommon.combineBtnClick(_btn, _onClick);
        ALUGUICommon.combineBtnClick(_btn.GetComponent<Button>(), _onClick);

        // Combined twice, so the tap reaches it twice, with the tapped object.
        GameRun.tap(_btn);
        Assert.Equal(new[] { _btn, _btn }, _clicked);

        // While the button is disabled, a tap reaches no delegate.
        ALUGUICommon.setButtonEnable(_btn, false);
        GameRun.tap(_btn);
        Assert.Equal(2, _clicked.Count);

        ALUGUICommon.setButtonEnable(_btn, true);
        // Uncombining removes one of the two added copies, so the next tap adds one call, for a
        // total of 3.
        ALUGUICommon.uncombineBtnClick(_btn, _onClick);
        GameRun.tap(_btn);
        Assert.Equal(3, _clicked.Count);

        // A progress bar drawn by scale keeps its rate within 0..1.
        RectTransform _bar = _newRect("bar", null, new Vector2(100f, 10f));
        // A rate of 1.5 yields an x scale of 1.
        ALUGUICommon.setSliderTransScale(_bar, 1.5f);
        Assert.Equal(1f, _bar.localScale.x);
        // The long overload writes the number's decimal text.
        ALUGUICommon.setLabelTxt(_btn.AddComponent<Text>(), 42L);
        Assert.Equal("42", _btn.GetComponent<Text>().text);
    }
}
