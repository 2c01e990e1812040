/*
 * Scene wrapper for the bag UI. Entering loads all bag window objects and marks the scene inited
 * once loading finishes; quitting discards them. showScene defers showing the bag and currency bar
 * until init when the scene has not been entered yet, and hideScene hides the five bag windows and
 * always calls its delegate.
 */
using System;
using GarvaFen;
using UnityEngine;

public class WCGGGUIAddSceneBag : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneBag>
{
    #region [父]

    protected override void _onEnterScene()
    {
        WCGGGUIBagWndMgr.instance.loadAllObj(() => { this.setSceneInited(); });

    }

    protected override void _onQuitScene()
    {
        WCGGGUIBagWndMgr.instance.discardAllObj();
    }

    protected override void _onSceneInited()
    {
    }

    #endregion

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

        WCGGGUIWndBag.instance.hideWnd();
        WCGGGUIWndBagCurrencyBar.instance.hideWnd();
        WCGGGUIWndBagDetailBar.instance.hideWnd();
        WCGGGUIWndBagPopSellItem.instance.hideWnd();
        WCGGGUIWndBagPopUseItem.instance.hideWnd();
        if (_delegate != null)
        {
            _delegate();
        }
    }

    public void showScene()
    {
        if (!isEntered)
        {
            this.enterScene();

            // Registered after enterScene so the windows are shown once loading completes.
            regInitDelegate(_initShow);
        }
        else
        {
            _initShow();
        }
    }

    protected void _initShow()
    {
        WCGGGUIWndBag.instance.showWnd();
        WCGGGUIWndBagCurrencyBar.instance.showWnd();
    }
}
