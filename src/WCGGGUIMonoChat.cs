/*
 * Chat window: a message input with enabled and disabled send buttons, close and quit-mask
 * buttons, the chat grid, and a connecting rect. It also holds voice input, small and big horn
 * buttons with count texts, a big horn view, and a session index text with a change-session
 * button.
 */
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;

public class WCGGGUIMonoChat : _AALBasicUIWndMono{
    public InputField inputText;
    public GameObject btnSend;
    public GameObject btnSendDisabled;
    public Text txtBtnSendDisabled;
    public GameObject btnClose;
    public GameObject btnQuitMask;

    public WCGGGUIMonoChatGrid monoChatGrid;
    public RectTransform chatConnecting;
    public WCGGGUIMonoVoiceInput monoVoiceInput;

    public GameObject btnSmallHorn;
    public Text txtSmallHornCount;
    public GameObject btnBigHorn;
    public Text txtBigHornCount;

    public WCGGGUIMonoChatBigHorn monoBigHorn;

    public Text txtSessionIdx;
    public GameObject btnChangeSession;


    #region property
    public static string assetPath
    {
        get { return "gui/game_gui.unity3d"; }
    }
    public static string objName
    {
        get { return "win_chat"; }
    }
    #endregion
}
