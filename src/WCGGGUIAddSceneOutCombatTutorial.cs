/*
 * Shows one out-of-combat tutorial window at a time. Each window sits inside a holder that loads
 * it once and queues callbacks that arrive while it loads. showTutorial enters the scene if needed
 * and, once the scene is inited, replaces the current holder with a new one. The new holder loads
 * its window and shows it when the load is done. Quitting discards the current holder and also
 * quits the movement-mask scene if it is still entered.
 */
using System;
using UnityEngine;

public class WCGGGUIAddSceneOutCombatTutorial : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneOutCombatTutorial>
{
    /// <summary>
    /// Holds one tutorial's window and its load state. It moves through three states: not started,
    /// loading (_m_bIsStartLoad) and done (_m_bIsDone). Callbacks are combined into
    /// _m_dDoneDelegate until the load finishes.
    /// </summary>
    public class WCGGAddTutorialInfo
    {
        private WCGBattleTutorialLevelInfo _m_tTutorialResInfo;
        private WCGGGUIWndOutCombatTutorial _m_wnd;

        private bool _m_bIsStartLoad;
        private bool _m_bIsDone;
        private Action _m_dDoneDelegate;

        public WCGGAddTutorialInfo(WCGBattleTutorialLevelInfo _info)
        {
            _m_tTutorialResInfo = _info;

            _m_wnd = null;

            _m_bIsStartLoad = false;
            _m_bIsDone = false;
            _m_dDoneDelegate = null;
        }

        public bool IsShow
        {
            get { return _m_wnd == null ? false : _m_wnd.isShow; }
        }

        public WCGGGUIWndOutCombatTutorial Wnd
        {
            get { return _m_wnd; }
        }

        public WCGBattleTutorialLevelInfo tutorialResInfo
        {
            get { return _m_tTutorialResInfo; }
        }

        /// <summary>
        /// Once done, the callback runs immediately. While loading, it is added to the pending
        /// delegate. Otherwise this call creates the window from the asset path and object name,
        /// queues the callback and starts the load. For example, two calls made before the load
        /// completes both run once, in order, from _onWndLoaded.
        /// </summary>
        public void load(Action _doneDelegate)
        {
            if (_m_bIsDone)
            {
                if (_doneDelegate != null)
                {
                    _doneDelegate();
                }
                return;
            }

            if (_m_bIsStartLoad)
            {
                _m_dDoneDelegate += _doneDelegate;
                return;
            }

            _m_bIsStartLoad = true;
            _m_wnd = new WCGGGUIWndOutCombatTutorial(_m_tTutorialResInfo.assetPath, _m_tTutorialResInfo.wndObjName);

            _m_dDoneDelegate += _doneDelegate;
            _m_wnd.load(_onWndLoaded);
        }

        /// <summary>
        /// The window is hidden as soon as it loads, so it only appears when a queued callback such
        /// as show runs. The delegate is cleared after being invoked, so each queued callback fires
        /// once.
        /// </summary>
        protected void _onWndLoaded()
        {
            _m_bIsDone = true;
            if (_m_wnd != null)
            {
                _m_wnd.hideWnd();
            }
            if (_m_dDoneDelegate != null)
            {
                _m_dDoneDelegate();
            }
            _m_dDoneDelegate = null;
        }

        /// <summary>
        /// Does nothing until the window object exists, that is, until the load has produced it.
        /// </summary>
        public void hide()
        {
            if (_m_wnd == null || null == _m_wnd.wnd)
            {
                return;
            }

            _m_wnd.hideWnd();
        }

        public void show()
        {
            if (_m_wnd == null || null == _m_wnd.wnd)
            {
                return;
            }

            _m_wnd.showWnd();
        }

        /// <summary>
        /// Pending callbacks are still invoked before the window is discarded, so anyone waiting on
        /// a load that never finished gets called back.
        /// </summary>
        public void discard()
        {
            if (_m_dDoneDelegate != null)
            {
                _m_dDoneDelegate();
            }
            _m_dDoneDelegate = null;

            if (_m_wnd != null)
            {
                _m_wnd.discard();
            }
            _m_wnd = null;
        }

    }

    private WCGGAddTutorialInfo _m_tCurTutorialInfo;

    public WCGGAddTutorialInfo currentTutorial
    {
        get { return _m_tCurTutorialInfo; }
    }

    public WCGGGUIWndOutCombatTutorial currentTutorialWnd
    {
        get { return _m_tCurTutorialInfo == null ? null : _m_tCurTutorialInfo.Wnd; }
    }

    protected override void _onEnterScene()
    {
        setSceneInited();
    }

    /// <summary>
    /// The holder's discard may run queued callbacks, such as show, before the reference is
    /// dropped.
    /// </summary>
    protected override void _onQuitScene()
    {
        if (_m_tCurTutorialInfo != null)
        {
            _m_tCurTutorialInfo.discard();
        }
        _m_tCurTutorialInfo = null;

        // 屏蔽层可能被打开
        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneMovementMask>.instance.isEntered)
        {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneMovementMask>.instance.quitScene();
        }
    }

    protected override void _onSceneInited()
    {

    }

    public void showTutorial(WCGBattleTutorialLevelInfo _info)
    {
        if (_info == null)
        {
            return;
        }
        
        // This runs before the isEntered check, so it happens on both the immediate path and the
        // deferred path.
        WCGSingleton<WCGGame>.instance.openIsInTutorial();

        if (isEntered)
        {
            _showTutorial(_info);
        }
        else
        {
            enterScene();
            regInitDelegate(() =>
            {
                _showTutorial(_info);
            });
        }
        
    }

    /// <summary>
    /// The old tutorial is discarded first, so at most one holder owns a window at a time.
    /// </summary>
    private void _showTutorial(WCGBattleTutorialLevelInfo _info)
    {
        // The old tutorial is discarded and a fresh holder is built.
        if (_m_tCurTutorialInfo != null)
        {
            _m_tCurTutorialInfo.discard();
        }

        WCGGAddTutorialInfo info = new WCGGAddTutorialInfo(_info);
        // show is the load callback: the window is hidden when it loads and then shown straight
        // away by this callback.
        info.load(info.show);

        _m_tCurTutorialInfo = info;

        if (_m_tCurTutorialInfo == null || _m_tCurTutorialInfo.Wnd == null)
        {
            quitScene();
        }
    }

}
