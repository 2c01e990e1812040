using UnityEngine;
using UnityEngine.UI;
using GarvaFen;
/// <summary>
/// 卡牌组队
/// </summary>
public class WCGGGUIMonoRandomCardsTeam : _AALBasicUIWndMono
{
    /// <summary>
    /// 状态
    /// </summary>
    public Text txtState;
    /// <summary>
    /// 倒计时
    /// </summary>
    public Text txtTime;
    /// <summary>
    /// 队伍成员
    /// </summary>
    public WCGGGUIMonoTeamMemberGrid myTeamGrid;
    /// <summary>
    /// 隐藏界面
    /// </summary>
    public GameObject goHideRoot;

    /// <summary>
    /// The object name is win_random_card_base, which differs from the class name.
    /// </summary>
    public static string assetPath { get { return "gui/game_gui.unity3d"; } }
    public static string objName { get { return "win_random_card_base"; } }
}
