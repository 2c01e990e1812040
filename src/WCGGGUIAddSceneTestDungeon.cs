/*
 * Runs the dungeon content test window as an additional UI scene: loaded on entering, shown once
 * the load marks the scene initialised, discarded on quitting.
 */
using UnityEngine;

//=============================================
//  副本内容场景
//=============================================
public class WCGGGUIAddSceneTestDungeon : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTestDungeon> {
    protected override void _onEnterScene() {
        WCGGGUIWndTestDungeon.instance.load(setSceneInited);
    }

    protected override void _onQuitScene() {
        WCGGGUIWndTestDungeon.instance.discard();
    }

    protected override void _onSceneInited() {
        WCGGGUIWndTestDungeon.instance.showWnd();
    }
}
