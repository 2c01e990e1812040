/*
 * Icon background change window: background grid, preview item, use, in-use and cannot-use
 * buttons, and an unlock price button. It also has name, description and allowed-use-time texts,
 * with a title object for that time.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIMonoPlayerDetailsChangeIconBgk : _AALBasicUIWndMono {
    public static string assetPath { get { return "gui/game_gui.unity3d"; } }

    public static string objName { get { return "win_player_details_change_icon_bgk"; } }

    public WCGGGUIMonoIconBgkGrid iconBgkGrid;

    public WCGGGUIMonoCommonHeadIconItem rightBarHead;

    public GameObject useBtn;
    public GameObject usingBtn;
    public GameObject cannotUseBtn;

    public WCGGGUIMonoBagPriceItem unlockPriceBtn;

    public Text des;
    public Text txtName;
    public Text allowUseTime;

    public GameObject useTimeTitle;
}
