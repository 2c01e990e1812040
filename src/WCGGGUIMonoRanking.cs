/*
 * Ranking window that holds a close button and a grid of ranking rows, with static properties
 * returning a constant bundle path and object name.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

public class WCGGGUIMonoRanking : _AALBasicUIWndMono {
    public GameObject btnClose;

    #region 排行显示
    public WCGGGUIMonoRankingItemGrid monoGrid;
    #endregion

    #region Native/Static
    public static string assetPath { get { return "gui/game_gui.unity3d"; } }
    public static string objName { get { return "win_ranking"; } }
    #endregion
}
