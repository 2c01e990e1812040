/*
 * Quick chat message window: a select-button grid and a close button, plus the bundle path and
 * object name to load it.
 */
using GarvaFen;
using UnityEngine;

public class WCGGGUIMonoQuickChatMsg : _AALBasicUIWndMono
{
    public static string assetPath
    {
        get
        {
            return "gui/game_gui.unity3d";
        }
    }

    public static string objName
    {
        get
        {
            return "win_quick_chat_msg";
        }
    }

    public WCGGGUIMonoCommonSelectButtonGrid monoQuickMsgGrid;
    public GameObject btnClose;
}
