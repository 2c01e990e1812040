using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

/// <summary>
/// 卡牌组队准备
/// </summary>
public class WCGGGUIMonoRandomCardsTeamReady : _AALBasicUIWndMono
{
    /// <summary>
    /// 组队列表
    /// </summary>
    public WCGGGUIMonoTeamMemberGrid myTeamMemberGrid;
    /// <summary>
    /// 对手列表
    /// </summary>
    public WCGGGUIMonoOpponentGrid opponentGrid;
    /// <summary>
    /// 准备按钮
    /// </summary>
    public GameObject btnReady;

    /// <summary>
    /// Loaded from the game GUI bundle under this object name.
    /// </summary>
    public static string assetPath { get { return "gui/game_gui.unity3d"; } }
    public static string objName { get { return "win_random_card_select_ready"; } }
}
