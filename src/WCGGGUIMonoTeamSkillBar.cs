using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

/// <summary>
/// 队伍技能条
/// </summary>
public class WCGGGUIMonoTeamSkillBar : _AALBasicUIWndMono
{
    /// <summary>
    /// 队伍技能Icon
    /// </summary>
    public List<TeamSkillInfo> teamSkillIconList;
    /// <summary>
    /// 队伍技能切换；
    /// </summary>
    public GameObject btnSwitchTeamSkill;
    
       
    
    
    /// <summary>
    /// The bar and the details window share the game GUI bundle and differ only by object name.
    /// </summary>
    public static string assetPath { get { return "gui/game_gui.unity3d"; } }
    public static string objName { get { return "win_teamskill_bar"; } }
}
/// <summary>
/// 队伍技能详情
/// </summary>
public class WCGGGUIMonoTeamSkillDetails : _AALBasicUIWndMono
{
    /// <summary>
    /// 技能图标
    /// </summary>
    public Image imgIcon;
    /// <summary>
    /// 技能名称
    /// </summary>
    public Text txtName;
    /// <summary>
    /// 消耗
    /// </summary>
    public Text txtExpend;
    /// <summary>
    /// 冷CD时间
    /// </summary>
    public Text txtCDTime;
    /// <summary>
    /// 技能详情
    /// </summary>
    public Text txtDetails;
    /// <summary>
    /// 返回上一级按钮
    /// </summary>
    public GameObject btnBack;

    /// <summary>
    /// Details window opened from the bar; btnBack returns to the previous level.
    /// </summary>
    public static string assetPath { get { return "gui/game_gui.unity3d"; } }
    public static string objName { get { return "win_teamskill_details"; } }
}
/// <summary>
/// 队伍技能icon
/// </summary>
[System.Serializable]
public class TeamSkillInfo
{
    /// <summary>
    /// 技能名字
    /// </summary>
    public Text txtName;
    /// <summary>
    /// icon
    /// </summary>
    public Image icon;
}
