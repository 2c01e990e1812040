/*
 * Small horn send window with an input field and send and close buttons, plus its static asset
 * path and object name.
 */
using GarvaFen;
using UnityEngine.UI;

public class WCGGGUIMonoChatSendSmallHorn : _AALBasicUIWndMono
{
    public InputField inputText;
    public UnityEngine.GameObject btnSend;
    public UnityEngine.GameObject btnClose;
    #region property
    public static string assetPath
    {
        get { return "gui/game_gui.unity3d"; }
    }
    public static string objName
    {
        get { return "win_chat_small_horn"; }
    }
    #endregion
}
