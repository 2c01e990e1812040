/*
 * Shows the voice input progress window as an additional UI scene. The window loads on entering
 * and is discarded on quitting. showVoiceInputProgress enters first if needed and shows the window
 * once the scene is initialised; hideVoiceInputProgress hides it without quitting.
 */
using UnityEngine.UI;
using UnityEngine;

public class WCGGGUIAddSceneVoiceInput : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneVoiceInput> {



    //======================================
    //  继承/重载
    //======================================
    protected override void _onEnterScene() {
        WCGGGUIWndVoiceInputProgress.instance.load(setSceneInited);
    }

    protected override void _onQuitScene() { WCGGGUIWndVoiceInputProgress.instance.discard(); }

    protected override void _onSceneInited() {
    }


    //======================================
    //  指令操作
    //======================================
    /// <summary>
    /// 显示语音输入进度条界面
    /// </summary>
    public void showVoiceInputProgress() {
        if (!isEntered) {
            enterScene();
            regInitDelegate(WCGGGUIWndVoiceInputProgress.instance.showWnd);
        } else {
            WCGGGUIWndVoiceInputProgress.instance.showWnd();
        }
    }

    /// <summary>
    /// 隐藏语音输入进度条界面
    /// </summary>
    public void hideVoiceInputProgress() {
        // Calls hideWnd without checking whether the scene is entered.
        WCGGGUIWndVoiceInputProgress.instance.hideWnd();
    }
}
