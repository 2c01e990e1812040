/*
 * Loads the card unlock window on enter, shows it once loading finishes, and discards it on quit.
 */
using System;
using UnityEngine;

public class WCGGGUIAddSceneCardUnlock : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCardUnlock>
{
    protected override void _onEnterScene()
    {
        WCGGGUIWndCardUnlock.instance.load(setSceneInited);
    }

    protected override void _onQuitScene()
    {
        WCGGGUIWndCardUnlock.instance.discard();
    }

    protected override void _onSceneInited()
    {
        WCGGGUIWndCardUnlock.instance.showWnd();
    }

    public void EnterScene(WCGItemShowInfo _itemShowInfo, System.Action _onQuitDelegate = null)
    {
        enterScene();
        // The item entry is applied through an enter delegate, and the caller's quit callback is
        // registered right after.
        regEnterDelegate(() => { WCGGGUIWndCardUnlock.instance.refreshWnd(_itemShowInfo); });
        regQuitDelegate(_onQuitDelegate);
    }
}
