/*
 * Manages battle tutorial windows as an additional UI scene, keeping one wrapper per tutorial
 * level, keyed by the level info's index name. Each nested wrapper creates and loads its window
 * once, queues callbacks that arrive during that load, and hides the window when loading
 * completes. preload, load and showTutorial look up or create a wrapper in the dictionary;
 * showTutorial also hides the previous current level and records the new one. Entering needs no
 * loading, and quitting discards every wrapper, empties the dictionary and quits the movement mask
 * scene if it is entered.
 */
using System;
using System.Collections.Generic;

//=============================================
//  战斗场景讲解
//=============================================
public class WCGGGUIAddSceneTutorial : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTutorial> {
    /// <summary>
    /// 战斗教学关卡信息
    /// </summary>
    public class WCGGBattleAddTutorialLevelInfo {
        /// <summary>
        /// 教学关卡资料
        /// </summary>
        private WCGBattleTutorialLevelInfo _m_tTutorialInfo;
        /// <summary>
        /// 教学界面显示对象
        /// </summary>
        private WCGGGUIWndTutorial _m_wnd;
        /// <summary>
        /// 是否开始加载过
        /// </summary>
        private bool _m_bIsStartLoad;
        /// <summary>
        /// 加载是否完成
        /// </summary>
        private bool _m_bIsDone;
        /// <summary>
        /// 加载结束记录回调
        /// </summary>
        private Action _m_dDoneDelegate;



        /// <summary>
        /// 相关构造函数
        /// </summary>
        /// <param name="_info"></param>
        public WCGGBattleAddTutorialLevelInfo(WCGBattleTutorialLevelInfo _info) {
            _m_tTutorialInfo = _info;
            _m_wnd = null;
            _m_bIsStartLoad = false;
            _m_bIsDone = false;
            _m_dDoneDelegate = null;
        }



        /// <summary>
        /// 是否已显示
        /// </summary>
        public bool IsShow {
            get { return null == _m_wnd ? false : _m_wnd.isShow; }
        }

        /// <summary>
        /// 教学显示界面
        /// </summary>
        public WCGGGUIWndTutorial Wnd {
            get { return _m_wnd; }
        }

        /// <summary>
        /// 战斗教学章节资料
        /// </summary>
        public WCGBattleTutorialLevelInfo tutorialInfo {
            get { return _m_tTutorialInfo; }
        }

        /// <summary>
        /// 加载教学场景和对应的界面操作
        /// </summary>
        /// <param name="_doneDelegate">加载完毕回调</param>
        public void load(Action _doneDelegate) {
            // Already loaded: the callback runs immediately and no new window is created.
            if (_m_bIsDone) {
                if (null != _doneDelegate)
                    _doneDelegate();
                return;
            }

            // A load is under way: the callback joins the multicast delegate and runs with the
            // others in _onWndLoaded.
            if (_m_bIsStartLoad) {
                _m_dDoneDelegate += _doneDelegate;
                return;
            }
            _m_bIsStartLoad = true;
            _m_wnd = new WCGGGUIWndTutorial(_m_tTutorialInfo.assetPath, _m_tTutorialInfo.wndObjName);
            // The callback is added before load starts, so it is in place even if _onWndLoaded
            // fires synchronously.
            _m_dDoneDelegate += _doneDelegate;
            _m_wnd.load(_onWndLoaded);
        }
        protected void _onWndLoaded() {
            // Every freshly loaded window starts hidden; callers decide when to show it.
            _m_bIsDone = true;
            if (null != _m_wnd)
                _m_wnd.hideWnd();
            if (null != _m_dDoneDelegate)
                _m_dDoneDelegate();
            // Cleared so each queued callback runs once.
            _m_dDoneDelegate = null;
        }


        /// <summary>
        /// 隐藏当前教学界面
        /// </summary>
        public void hide() {
            // Does nothing until the window object and its wnd exist, for example while still
            // loading.
            if (null == _m_wnd || null == _m_wnd.wnd)
                return;

            _m_wnd.hideWnd();
        }

        /// <summary>
        /// 显示当前教学界面
        /// </summary>
        public void show() {
            if (null == _m_wnd || null == _m_wnd.wnd)
                return;

            _m_wnd.showWnd();
        }

        /// <summary>
        /// 清理当前教学界面
        /// </summary>
        public void discard() {
            // Pending callbacks run on discard, so waiters are released even when the load has not
            // completed.
            if (null != _m_dDoneDelegate)
                _m_dDoneDelegate();
            _m_dDoneDelegate = null;

            if (null != _m_wnd)
                _m_wnd.discard();
            _m_wnd = null;
        }
    }

    /// <summary>
    /// Wrappers keyed by makeIndexName of their level info; entries are removed only when the scene
    /// quits.
    /// </summary>
    private Dictionary<string, WCGGBattleAddTutorialLevelInfo> _m_dTutorialLevelDic;
    /// <summary>
    /// Level most recently passed to showTutorial; null before the first call.
    /// </summary>
    private WCGGGUIAddSceneTutorial.WCGGBattleAddTutorialLevelInfo _m_tCurTutorialLevelInfo;

    /// <summary>
    /// 当前的战斗教学关卡信息
    /// </summary>
    public WCGGGUIAddSceneTutorial.WCGGBattleAddTutorialLevelInfo CurTutorialLevelInfo {
        get { return _m_tCurTutorialLevelInfo; }
    }

    /// <summary>
    /// 现在播放的教学界面显示对象
    /// </summary>
    public WCGGGUIWndTutorial CurtutorialWnd {
        // Null when no tutorial has been shown yet.
        get { return null == _m_tCurTutorialLevelInfo ? null : _m_tCurTutorialLevelInfo.Wnd; }
    }

    /// <summary>
    /// 构造函数
    /// </summary>
    public WCGGGUIAddSceneTutorial() : base() {
        _m_dTutorialLevelDic = new Dictionary<string, WCGGBattleAddTutorialLevelInfo>();
    }

    protected override void _onEnterScene() {
        // Nothing to load, so the scene is initialised as soon as it is entered.
        setSceneInited();
    }

    protected override void _onQuitScene() {
        foreach (WCGGBattleAddTutorialLevelInfo _wnd in _m_dTutorialLevelDic.Values) {
            if (null != _wnd)
                _wnd.discard();
        }
        _m_dTutorialLevelDic.Clear();
        if (WCGGGUIAddSceneMovementMask.instance.isEntered)
            WCGGGUIAddSceneMovementMask.instance.quitScene();
    }

    protected override void _onSceneInited() {
    }

    /// <summary>
    /// 预加载指定战斗教学关卡资料
    /// </summary>
    /// <param name="_info">战斗教学关卡资料</param>
    /// <param name="_doneDelegate">加载结束回调</param>
    public void preload(WCGBattleTutorialLevelInfo _info, Action _doneDelegate) {
        // A null info returns without running the callback.
        if (null == _info)
            return;

        string _index = _info.makeIndexName();
        if (_m_dTutorialLevelDic.ContainsKey(_index)) {
            // An existing entry is hidden and the callback runs at once, even if that entry is
            // still loading.
            _m_dTutorialLevelDic[_index].hide();
            if (null != _doneDelegate)
                _doneDelegate();
        } else {
            WCGGBattleAddTutorialLevelInfo _newInfo = new WCGGBattleAddTutorialLevelInfo(_info);
            _m_dTutorialLevelDic.Add(_index, _newInfo);
            // The new window is hidden again after its load, before the callback runs.
            _newInfo.load(
                () => {
                    _newInfo.hide();
                    if (null != _doneDelegate)
                        _doneDelegate();
                }
            );
        }
    }

    /// <summary>
    /// 加载指定战斗教学关卡资料
    /// </summary>
    /// <param name="_info">战斗教学关卡资料</param>
    /// <param name="_doneDelegate">加载结束回调</param>
    public void load(WCGBattleTutorialLevelInfo _info, Action _doneDelegate) {
        if (null == _info)
            return;

        string _index = _info.makeIndexName();
        if (_m_dTutorialLevelDic.ContainsKey(_index)) {
            // The wrapper's load calls back at once, queues the callback, or starts loading,
            // depending on its state.
            _m_dTutorialLevelDic[_index].load(_doneDelegate);
        } else {
            WCGGBattleAddTutorialLevelInfo _newInfo = new WCGGBattleAddTutorialLevelInfo(_info);
            _m_dTutorialLevelDic.Add(_index, _newInfo);
            _newInfo.load(_doneDelegate);
        }
    }

    /// <summary>
    /// 显示指定战斗教学关卡资料
    /// </summary>
    /// <param name="_info">战斗教学关卡资料</param>
    public void showTutorial(WCGBattleTutorialLevelInfo _info) {
        if (null == _info)
            return;

        // The previous level is hidden only if its info is a different object, compared by
        // reference.
        if (null != _m_tCurTutorialLevelInfo && _m_tCurTutorialLevelInfo.tutorialInfo != _info)
            _m_tCurTutorialLevelInfo.hide();

        string _index = _info.makeIndexName();
        if (_m_dTutorialLevelDic.ContainsKey(_index)) {
            WCGGBattleAddTutorialLevelInfo _v = _m_dTutorialLevelDic[_index];
            if (null == _v)
                return;
            // An already visible window is hidden here and shown again through the load callback
            // below.
            if (_v.IsShow)
                _v.hide();
            // load calls show at once when loaded, or after _onWndLoaded has hidden the new
            // window.
            _m_dTutorialLevelDic[_index].load(_v.show);
            // Becomes current immediately, even while its window is still loading.
            _m_tCurTutorialLevelInfo = _m_dTutorialLevelDic[_index];
        } else {
            WCGGBattleAddTutorialLevelInfo _v = new WCGGBattleAddTutorialLevelInfo(_info);
            _m_dTutorialLevelDic.Add(_index, _v);
            _v.load(
                () => {
                    _v.show();
                }
            );
            _m_tCurTutorialLevelInfo = _v;
        }
    }
}
