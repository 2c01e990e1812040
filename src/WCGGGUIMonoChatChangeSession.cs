/*
 * Session selection window with a session index text, an input field, and confirm and cancel
 * buttons, plus its static asset path and object name.
 */
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;

public class WCGGGUIMonoChatChangeSession : _AALBasicUIWndMono
{
    public Text txtSessionIdx;
    public InputField inputText;
    public GameObject btnConfirm;
    public GameObject btnCancel;

    #region property
    public static string assetPath
    {
        get { return "gui/game_gui.unity3d"; }
    }
    public static string objName
    {
        get { return "win_chat_chanel_select"; }
    }
    #endregion
}
