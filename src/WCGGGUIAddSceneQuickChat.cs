/*
 * Shows the quick-chat window with voice buttons and an optional room-chat-type callback. The
 * settings are stored on the first entry and applied once the window has loaded. refreshVoiceBar
 * replaces them while the scene is entered. The quick-message window is loaded on demand and
 * discarded together with the chat window on quit.
 */
using System;

public class WCGGGUIAddSceneQuickChat : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneQuickChat>
{
    /// <summary>
    /// Run once the scene is inited, which happens after the window load, and not stored again on
    /// later EnterScene calls.
    /// </summary>
    private Action _m_aChgRoomChatTypeAction;

    private bool _m_bIsEnableVoice;
    private Action<bool> _m_dClickSpeakerBtn;
    private Action<bool> _m_dClickMicroBtn;

    protected override void _onEnterScene()
    {
        // A counter with a total of 1 step: the single step is the chat window load, and finishing
        // it calls setSceneInited.
        GarvaFen.ALStepCounter stepCounter = new GarvaFen.ALStepCounter();
        stepCounter.chgTotalStepCount(1);
        stepCounter.regAllDoneDelegate(setSceneInited);

        WCGGGUIWndQuickChat.instance.load();
        WCGGGUIWndQuickChat.instance.regLoadDoneDelegate(stepCounter.addDoneStepCount);
    }

    protected override void _onQuitScene()
    {
        WCGGGUIWndQuickChat.instance.discard();
        WCGGGUIWndQuickChatMsg.instance.discard();
    }

    protected override void _onSceneInited()
    {
        WCGGGUIWndQuickChat.instance.showWnd();
        WCGGGUIWndQuickChat.instance.setVoice(_m_bIsEnableVoice, _m_dClickMicroBtn, _m_dClickSpeakerBtn);

        if (_m_aChgRoomChatTypeAction != null)
        {
            _m_aChgRoomChatTypeAction();
        }
    }

    /// <summary>
    /// The arguments are stored only when the scene is not entered yet.
    /// </summary>
    public void EnterScene(bool _isEnableVoice = false, Action<bool> _onClickMicroBtn = null, Action<bool> _onClickSpeakerBtn = null, Action _onChgRoomChatTypeAction = null)
    {
        if (!isEntered)
        {
            _m_bIsEnableVoice = _isEnableVoice;
            _m_dClickMicroBtn = _onClickMicroBtn;
            _m_dClickSpeakerBtn = _onClickSpeakerBtn;

            _m_aChgRoomChatTypeAction = _onChgRoomChatTypeAction;
            enterScene();
        }
        else
        {
            // When already entered, the voice bar is re-applied with the previously stored values
            // and the new voice arguments are ignored. The new room-chat action runs once but is
            // not stored.
            WCGGGUIWndQuickChat.instance.setVoice(_m_bIsEnableVoice, _m_dClickMicroBtn, _m_dClickSpeakerBtn);
            if (_onChgRoomChatTypeAction != null)
            {
                _onChgRoomChatTypeAction();
            }
        }
    }

    /// <summary>
    /// Does nothing unless the scene is entered. Otherwise it stores the new voice settings and
    /// applies them to the window.
    /// </summary>
    public void refreshVoiceBar(bool _isEnableVoice, Action<bool> _onClickMicroBtn, Action<bool> _onClickSpeakerBtn)
    {
        if (isEntered)
        {
            _m_bIsEnableVoice = _isEnableVoice;
            _m_dClickMicroBtn = _onClickMicroBtn;
            _m_dClickSpeakerBtn = _onClickSpeakerBtn;
            WCGGGUIWndQuickChat.instance.setVoice(_m_bIsEnableVoice, _m_dClickMicroBtn, _m_dClickSpeakerBtn);
        }
    }

    public void chgWndShow(bool _show)
    {
        if (_show)
        {
            WCGGGUIWndQuickChat.instance.showWnd();
        }
        else
        {
            WCGGGUIWndQuickChat.instance.hideWnd();
        }
    }

    /// <summary>
    /// The first request loads the message window and shows it from the load callback; later
    /// requests just show it.
    /// </summary>
    public void showQuickChatQuickMsg()
    {
        if (WCGGGUIWndQuickChatMsg.instance.isLoaded)
        {
            WCGGGUIWndQuickChatMsg.instance.showWnd();
        }
        else
        {
            WCGGGUIWndQuickChatMsg.instance.load(WCGGGUIWndQuickChatMsg.instance.showWnd);
        }
    }

    /// <summary>
    /// Only hides the message window. It stays loaded until the scene quits.
    /// </summary>
    public void hideQuickChatQuickMsg()
    {
        WCGGGUIWndQuickChatMsg.instance.hideWnd();
    }


}
