using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

/// <summary>
/// 选择队伍技能
/// </summary>
public class WCGGGUIMonoSelectTeamSkill : _AALBasicUIWndMono
{
    /// <summary>
    /// 队伍技能选择列表
    /// </summary>
    public WCGGGUIMonoSelectTeamSkillGrid teamSkillGrid;
    /// <summary>
    /// 关闭按钮
    /// </summary>
    public GameObject btnClose;
    /// <summary>
    /// 选择的技能个数最大值
    /// </summary>
    public int selectTeamSkillMax = 3;

    /// <summary>
    /// The teamSkillGrid count of selected skills is meant to stay at or below selectTeamSkillMax,
    /// which defaults to 3 and can be changed on the prefab.
    /// </summary>
    public static string assetPath { get { return "gui/game_gui.unity3d"; } }
    public static string objName { get { return "win_teamskill_select"; } }
}
