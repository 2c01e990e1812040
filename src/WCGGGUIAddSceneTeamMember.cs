/*
 * Shows the team member slot window as an additional UI scene. Entering loads every object of the
 * team member window manager and marks the scene initialised when done. showScene enters first if
 * needed and shows the window from the init delegate; hideScene only hides it, and quitting
 * discards all objects.
 */
using System;
using UnityEngine;

//=============================================
//  队员栏位场景
//=============================================
public class WCGGGUIAddSceneTeamMember : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTeamMember> {
    protected override void _onEnterScene() {
        WCGGGUITeamMemberWndMgr.instance.loadAllObj(
            () => {
                setSceneInited();
            }
        );
    }

    protected override void _onQuitScene() {
        WCGGGUITeamMemberWndMgr.instance.discardAllObj();
    }

    protected override void _onSceneInited() {
    }

    public void hideScene(Action _delegate) {
        // The callback runs whether or not the scene was entered.
        if (!isEntered) {
            if (null != _delegate)
                _delegate();
            return;
        }

        WCGGGUIWndTeamMember.instance.hideWnd();
        if (null != _delegate)
            _delegate();
    }

    public void showScene() {
        if (!isEntered) {
            enterScene();
            regInitDelegate(
                () => {
                    WCGGGUIWndTeamMember.instance.showWnd();
                }
            );
        } else {
            WCGGGUIWndTeamMember.instance.showWnd();
        }
    }
}
