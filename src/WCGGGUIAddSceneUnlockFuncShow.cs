/*
 * Plays the unlock-function show as an additional UI scene for a target level. showScene stores a
 * callback and the level, where 0 means the player's current level. Entering loads all objects of
 * the window manager, and the init step passes the level to the window. Quitting discards the
 * objects, runs the stored callback and sends an unlock-state-change message.
 */
using System;

//=============================================
//  解锁系统演出AddScene
//=============================================
public class WCGGGUIAddSceneUnlockFuncShow : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneUnlockFuncShow> {
    private long _m_lTargetLevel;

    private Action _m_aDelegate;

    protected override void _onEnterScene() {
        WCGGGUIUnlockFuncShowWndMgr.instance.loadAllObj(
            () => {
                setSceneInited();
            }
        );
    }

    protected override void _onQuitScene() {
        WCGGGUIUnlockFuncShowWndMgr.instance.discardAllObj();
        if (null != _m_aDelegate)
            _m_aDelegate();
        WinMsg.SendMsg(WinMsgType.ON_UNLOCK_STATE_CHANGE);
    }

    protected override void _onSceneInited() {
        WCGGGUIWndUnlockFuncShow.instance.initData(_m_lTargetLevel);
    }

    public void showScene(Action _delegate, long _level = 0) {
        _m_aDelegate = _delegate;
        // Example: showScene(cb) reads the player LEVEL parameter, while showScene(cb, 12) uses
        // 12.
        if (0 == _level) {
            _m_lTargetLevel = WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.LEVEL];
        } else {
            _m_lTargetLevel = _level;
        }

        if (!isEntered) {
            enterScene();
        } else {
            // Already entered: the new level goes straight to the window without reloading.
            WCGGGUIWndUnlockFuncShow.instance.initData(_m_lTargetLevel);
        }
    }
}
