using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

/// <summary>
/// 种族选择
/// </summary>
public class WCGGGUIMonoRandomCardsSelect : _AALBasicUIWndMono
{
    /// <summary>
    /// 卡牌列表
    /// </summary>
    public WCGGGUIMonoRandomCardsGrid selectCards;
    /// <summary>
    /// 隐藏界面
    /// </summary>
    public GameObject goHideRoot;
    //种族idList 用于更换阵容使用
    public List<int> raceIdList;

    /// <summary>
    /// raceIdList gives the race ids used when changing lineup.
    /// </summary>
    public static string assetPath { get { return "gui/game_gui.unity3d"; } }
    public static string objName { get { return "win_random_card_select"; } }
}
