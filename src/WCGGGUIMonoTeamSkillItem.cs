using UnityEngine;
using UnityEngine.UI;
using GarvaFen;
/// <summary>
/// 队伍技能Item
/// </summary>
public class WCGGGUIMonoTeamSkillItem : _TALUGUIMonoGridItem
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
    /// 已选技能显示技能
    /// </summary>
    public GameObject goUse;
    /// <summary>
    /// 详情按钮
    /// </summary>
    public GameObject btnDetails;
    /// <summary>
    /// 使用技能按钮
    /// </summary>
    public GameObject btnUse;
}
