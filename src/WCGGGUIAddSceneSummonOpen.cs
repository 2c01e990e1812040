/*
 * Plays the summon-open window as an additional UI scene for a received box item list message.
 * showScene stores the message; the first call enters the scene, whose init step shows the window
 * with the stored message, and later calls show it directly.
 */
using System;

//=============================================
//  召唤廻廊开启动画场景
//=============================================
public class WCGGGUIAddSceneSummonOpen : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneSummonOpen> {
    private ZALSALIO.p003_NormalOp.ZALSALIO_003_053_OnGainBoxItemList _m_msgInfo;
	
    protected override void _onEnterScene() {
        WCGGGUIWndSummonOpen.instance.load(setSceneInited);
    }

    protected override void _onQuitScene() {
        WCGGGUIWndSummonOpen.instance.discard();
    }

    protected override void _onSceneInited() {
        WCGGGUIWndSummonOpen.instance.showWnd(_m_msgInfo);
    }

    public void hideScene(Action _delegate) {
        if (!isEntered) {
            if (null != _delegate)
                _delegate();

            return;
        }

        // The callback goes to the window's hideWnd instead of being called here, so when it runs
        // is up to the window.
        WCGGGUIWndSummonOpen.instance.hideWnd(_delegate);
    }

    public void showScene(ZALSALIO.p003_NormalOp.ZALSALIO_003_053_OnGainBoxItemList _msg) {
        _m_msgInfo = _msg;
        if (!isEntered) {
            enterScene();
        } else {
            WCGGGUIWndSummonOpen.instance.showWnd(_m_msgInfo);
        }
    }
}
