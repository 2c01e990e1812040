/*
 * Drives the match ready-check window: entering loads it, initialization shows it, and quitting
 * discards it. The remaining public methods forward a reset and a failed-uid display to that
 * window.
 */
using UnityEngine;
using System.Collections.Generic;

public class WCGGGUIAddSceneCheckReady : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCheckReady>
{
    public void EnterScene()
    {
        // If already entered, _onEnterScene is called directly, which runs the load-then-init
        // sequence again without entering the base scene a second time.
        if (isEntered)
            _onEnterScene();
        else
            enterScene();
    }

    protected override void _onEnterScene()
    {
        WCGGGUIWndMatchSearchCheckReady.instance.load(setSceneInited);
    }

    protected override void _onQuitScene()
    {
        WCGGGUIWndMatchSearchCheckReady.instance.discard();
    }

    protected override void _onSceneInited()
    {
        WCGGGUIWndMatchSearchCheckReady.instance.showWnd();
    }

    public void tryResetCheckReadyInfo()
    {
        WCGGGUIWndMatchSearchCheckReady.instance.resetWnd();
    }

    public void showCheckReadyFaild(List<long> _uids)
    {
        WCGGGUIWndMatchSearchCheckReady.instance.showCheckReadyFailed(_uids);
    }
}
