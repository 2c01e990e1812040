using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

/// <summary>
/// 卡牌图鉴类型
/// </summary>
public class WCGGGUIMonoCardAtlas : _AALBasicUIWndMono
{
    /// <summary>
    /// 返回按钮
    /// </summary>
    public GameObject btnReturn;
    /// <summary>
    /// 种族选择卡牌
    /// </summary>
    public WCGGGUIMonoRaceCard monoRaceCard;
    /// <summary>
    /// 解嘲种族规则按钮
    /// </summary>
    public GameObject btnLockRaceTip;
    /// <summary>
    /// 队伍配置Grid;
    /// </summary>
    public WCGGGUIMonoTeamConfigGrid teamConfigBtnGrid;

    /// <summary>
    /// Loaded from the game GUI bundle under this object name.
    /// </summary>
    public static string assetPath { get { return "gui/game_gui.unity3d"; } }
    public static string objName { get { return "win_card_atlas"; } }
}
