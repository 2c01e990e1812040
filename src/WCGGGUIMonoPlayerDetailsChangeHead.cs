/*
 * Head icon change window: the icon grid, a right-side preview item, and buttons for the use,
 * in-use and cannot-use cases.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIMonoPlayerDetailsChangeHead : _AALBasicUIWndMono {
    public static string assetPath { get { return "gui/game_gui.unity3d"; } }

    public static string objName { get { return "win_player_change_icon"; } }

    //头像格子
    public WCGGGUIMonoHeadIconGrid grid;

    public WCGGGUIMonoCommonHeadIconItem rightBarHead;

    public GameObject useHeadBtn;
    public GameObject usingBtn;
    public GameObject cannotUseBtn;
}
