/*
 * Drives the new-task notice window as an addition scene. Entering loads the window, and the load
 * callback marks the scene inited, which shows the window; quitting discards it. EnterScene enters
 * and then registers an init delegate that hands the task id list to the window. hideScene only
 * hides the window and leaves the scene entered. Whether or not the scene was entered, it runs the
 * caller's callback.
 */
using System;
using System.Collections.Generic;

public class WCGGGUIAddSceneNewTaskNotice : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneNewTaskNotice>
{
    protected override void _onEnterScene()
    {
        WCGGGUIWndNewTaskNotice.instance.load(setSceneInited);
    }

    protected override void _onQuitScene()
    {
        WCGGGUIWndNewTaskNotice.instance.discard();
    }

    protected override void _onSceneInited()
    {
        WCGGGUIWndNewTaskNotice.instance.showWnd();
    }

    /// <summary>
    /// The callback runs on both paths, so callers can chain on it without checking isEntered
    /// themselves.
    /// </summary>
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
        WCGGGUIWndNewTaskNotice.instance.hideWnd();
        if (_delegate != null)
        {
            _delegate();
        }
    }

    public void EnterScene(List<long> _newTaskList)
    {
        enterScene();
        regInitDelegate(() => { WCGGGUIWndNewTaskNotice.instance.setTaskList(_newTaskList); });
    }
}
