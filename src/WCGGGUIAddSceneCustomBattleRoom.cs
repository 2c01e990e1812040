/*
 * Hosts the custom battle room scene. Entering loads every object of the room window manager, and
 * quitting discards them. A frame window stays shown while the list panel and the create panel
 * take turns. showRoomList and showRoomCreate each enter the scene if needed and show the frame
 * plus their panel after initialization; if the scene is already entered, they first hide the
 * other panel. hideScene hides all three windows, then runs the callback.
 */
using System;
using UnityEngine;

public class WCGGGUIAddSceneCustomBattleRoom : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCustomBattleRoom>
{
    protected override void _onEnterScene()
    {
        WCGGGUICustomBattleRoomWndMgr.instance.loadAllObj(setSceneInited);
    }

    protected override void _onQuitScene()
    {
        WCGGGUICustomBattleRoomWndMgr.instance.discardAllObj();
    }

    protected override void _onSceneInited()
    {
    }

    public void hideScene(System.Action _delegate)
    {
        if (!isEntered)
        {
            if (_delegate != null)
                _delegate();

            return;
        }

        // Frame, list and create windows are all hidden, whichever panel is showing.
        WCGGGUIWndCustomBattleRoom.instance.hideWnd();
        WCGGGUIWndCustomBattleRoomList.instance.hideWnd();
        WCGGGUIWndCustomBattleRoomCreate.instance.hideWnd();

        if (_delegate != null)
            _delegate();
    }

    public void showRoomList()
    {
        if (!isEntered)
        {
            enterScene();
            // On first entry this shows only the frame and the list, once loading has finished.
            regInitDelegate(() =>
            {
                WCGGGUIWndCustomBattleRoom.instance.showWnd();
                WCGGGUIWndCustomBattleRoomList.instance.showWnd();
            });
        }
        else
        {
            // Hiding the create panel first leaves only the list panel visible when switching from
            // create to list.
            WCGGGUIWndCustomBattleRoomCreate.instance.hideWnd();
            WCGGGUIWndCustomBattleRoom.instance.showWnd();
            WCGGGUIWndCustomBattleRoomList.instance.showWnd();
        }
    }

    public void showRoomCreate()
    {
        if (!isEntered)
        {
            enterScene();
            // On first entry this shows only the frame and the create panel, once loading has
            // finished.
            regInitDelegate(() =>
            {
                WCGGGUIWndCustomBattleRoom.instance.showWnd();
                WCGGGUIWndCustomBattleRoomCreate.instance.showWnd();
            });
        }
        else
        {
            // Mirrors showRoomList: the list panel is hidden so only the create panel remains
            // beside the frame.
            WCGGGUIWndCustomBattleRoomList.instance.hideWnd();
            WCGGGUIWndCustomBattleRoom.instance.showWnd();
            WCGGGUIWndCustomBattleRoomCreate.instance.showWnd();
        }
    }
}
