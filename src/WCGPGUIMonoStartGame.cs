/*
 * Start-game window with start, change, notice and btnRight buttons; its static bundle path points
 * to the game GUI bundle.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

public class WCGPGUIMonoStartGame : _AALBasicUIWndMono {
    public GameObject btnStart;
    public GameObject btnChange;
    public GameObject btnNotice;
    // 个人信息
    public GameObject btnRight;

    #region Native/Static
    public static string assetPath { get { return "gui/game_gui.unity3d"; } }
    public static string objName { get { return "win_start_game"; } }
    #endregion
}
