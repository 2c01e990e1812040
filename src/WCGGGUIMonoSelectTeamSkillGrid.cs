using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

/// <summary>
/// 队伍技能管理组件
/// </summary>
public class WCGGGUIMonoSelectTeamSkillGrid : _TALUGUIMonoGridWnd<WCGGGUIMonoTeamSkillItem>
{
}
