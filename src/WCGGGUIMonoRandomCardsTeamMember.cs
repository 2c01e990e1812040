/*
 * Team member view holding a member grid and a root object to hide; WCGGGUIMonoRandomCardsTeam
 * uses the same grid type.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

/// <summary>
/// 队伍成员
/// </summary>
public class WCGGGUIMonoRandomCardsTeamMember : _AALBasicUIWndMono
{
    //队员列表
    public WCGGGUIMonoTeamMemberGrid teamMemberGrid;
    /// <summary>
    /// 隐藏界面
    /// </summary>
    public GameObject goHideRoot;

    public static string assetPath { get { return "gui/game_gui.unity3d"; } }
    public static string objName { get { return "win_random_card_select_member"; } }
}
