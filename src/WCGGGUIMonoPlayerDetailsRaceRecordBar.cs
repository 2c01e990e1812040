/*
 * Race record bar holding a list of record items, each showing a total count and win rate for its
 * statistic type.
 */
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;

public class WCGGGUIMonoPlayerDetailsRaceRecordBar : _AALBasicUIWndMono
{
    public static string assetPath { get { return "gui/game_gui.unity3d"; } }

    public static string objName { get { return "win_player_info_raca_win_rate"; } }

    //对应的界面，有匹配，有排位  总场次数 | 胜率


    public List<WCGGGUIMonoPlayerDetailsRaceRecordItem> raceItemList;
}
