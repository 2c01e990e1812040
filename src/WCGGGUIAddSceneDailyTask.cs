/*
 * Drives the daily task overlay and its pop-ups. Entering loads the task window and the box-detail
 * window through a step counter kept in a field, with setSceneInited as its all-done delegate.
 * Quitting discards everything through the daily-task window manager and clears the counter. The
 * replace-confirm and replace-times-check pop-ups are not part of that load: they are loaded on
 * first show, and each show registers a hide delegate that sets the task window's isReplacingTask
 * back to false.
 */
using GarvaFen;
using System;
using UnityEngine;

public partial class WCGGGUIAddSceneDailyTask : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneDailyTask>
{
    /// <summary>
    /// Kept as a field, unlike the local counters of other scenes, so _onQuitScene can reset it; it
    /// is null before the first enter and again after each quit.
    /// </summary>
    private ALStepCounter _m_scStep = null;

    // Self Properties & Methods (本类属性和方法)
    // 隐藏场景
    public void hideScene(Action _delegate)
    {
        if (!isEntered)
        {
            if (_delegate != null)
            {
                _delegate();
            }
            return;
        }

        // Hides both pop-ups as well as the main and box-detail windows, so none stays on screen
        // after the scene is hidden.
        WCGGGUIWndDailyTask.instance.hideWnd();
        WCGGGUIWndTaskReplaceConfirm.instance.hideWnd();
        WCGGGUIWndBoxDetail.instance.hideWnd();
        WCGGGUIWndTaskReplaceTimesCheck.instance.hideWnd();

        if (_delegate != null)
        {
            _delegate();
        }
    }

    // 展示场景
    public void showScene()
    {
        if (!isEntered)
        {
            enterScene();
            regInitDelegate(WCGGGUIWndDailyTask.instance.showWnd);
        }
        else
        {
            WCGGGUIWndDailyTask.instance.showWnd();
        }
    }

    // 显示任务刷新确认
    public void showTaskReplaceConfirm(Action _onShowAction)
    {
        // If the window is not loaded yet, it is loaded first and then shown from the load
        // callback with the same _onShowAction.
        if (WCGGGUIWndTaskReplaceConfirm.instance.isLoaded)
        {
            WCGGGUIWndTaskReplaceConfirm.instance.showWnd(_onShowAction);
        }
        else
        {
            WCGGGUIWndTaskReplaceConfirm.instance.load(() => WCGGGUIWndTaskReplaceConfirm.instance.showWnd(_onShowAction));
        }

        // Hiding this window, however it is closed, resets isReplacingTask on the task window; the
        // delegate is registered on each call.
        WCGGGUIWndTaskReplaceConfirm.instance.regDelegateOnWndHide(() => WCGGGUIWndDailyTask.instance.isReplacingTask = false);
    }

    // 隐藏任务刷新确认
    public void hideTaskReplaceConfirm()
    {
        WCGGGUIWndTaskReplaceConfirm.instance.hideWnd();
    }

    // 显示任务刷新次数校验
    public void showTaskReplaceTimesCheck(Action _onShowAction)
    {
        if (WCGGGUIWndTaskReplaceTimesCheck.instance.isLoaded)
        {
            WCGGGUIWndTaskReplaceTimesCheck.instance.showWnd(_onShowAction);
        }
        else
        {
            WCGGGUIWndTaskReplaceTimesCheck.instance.load(() => WCGGGUIWndTaskReplaceTimesCheck.instance.showWnd(_onShowAction));
        }
        WCGGGUIWndTaskReplaceTimesCheck.instance.regDelegateOnWndHide(() => WCGGGUIWndDailyTask.instance.isReplacingTask = false);
    }

    // 隐藏任务刷新次数校验
    public void hideTaskReplaceTimesCheck()
    {
        WCGGGUIWndTaskReplaceTimesCheck.instance.hideWnd();
    }
}

// EOF

public partial class WCGGGUIAddSceneDailyTask
{
    // Protected Methods (基类重载)
    protected override void _onEnterScene()
    {
        // 加载阶段自增计数器 负责多个加载指令的流程控制
        _m_scStep = new ALStepCounter();
        _m_scStep.chgTotalStepCount(2);
        _m_scStep.regAllDoneDelegate(setSceneInited);

        // 1.加载窗口
        WCGGGUIWndDailyTask.instance.load(_m_scStep.addDoneStepCount);
        // 2.加载窗口
        WCGGGUIWndBoxDetail.instance.load(_m_scStep.addDoneStepCount);
    }

    protected override void _onQuitScene()
    {
        WCGGGUIDailyTaskWndMgr.instance.discardAllObj();
        if (_m_scStep != null)
        {
            _m_scStep.resetAll();
        }
        _m_scStep = null;
    }

    protected override void _onSceneInited()
    {

    }
}
