/*
 * Chat bar window holding a compact bar with a chat button and the last message item, and a grid
 * node with its chat grid. Static properties give the constant asset path and object name.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

public class WCGGGUIMonoCustomBattleChatBar : _AALBasicUIWndMono
{
    public GameObject goChatEasyBar;
    public GameObject btnChat;

    public WCGGGUIMonoCustomBattleChatGridItem lastChatItem;

    public GameObject goChatGrid;
    public WCGGGUIMonoCustomBattleChatGrid gridChat;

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
            return "win_custom_battle_chat_bar";
        }
    }
}
