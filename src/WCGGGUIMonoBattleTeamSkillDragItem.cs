using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

/// <summary>
/// 战斗队伍技能拖拽Item
/// </summary>
public class WCGGGUIMonoBattleTeamSkillDragItem : _AALBasicUIWndMono
{
    /// <summary>
    /// 动画
    /// </summary>
    public Animation anim;
    /// <summary>
    /// 技能图标
    /// </summary>
    public Image skill_icon;
    /// <summary>
    /// 技能时间;
    /// </summary>
    public Text skill_cd;
    /// <summary>
    /// cd进度;
    /// </summary>
    public Image skill_progress;
    /// <summary>
    /// 是否有额外气血消耗
    /// </summary>
    public Text extraCostText;
    /// <summary>
    /// 技能名称
    /// </summary>
    public Text txtName;
    /// <summary>
    /// 技能名称位置
    /// </summary>
    public RectTransform rectName;
    /// <summary>
    /// 技能气血位置
    /// </summary>
    public RectTransform rectCost;
    /// <summary>
    /// cd时间内不可用
    /// </summary>
    public RectTransform cdCantRestShow;
    /// <summary>
    /// 随机技能显示的list
    /// </summary>
    public List<RectTransform> random_skill_show_list;
    /// <summary>
    /// 随机技能隐藏的list
    /// </summary>
    public List<RectTransform> random_skill_hide_list;
    /// <summary>
    /// 使用次数
    /// </summary>
    public Text useNumText;
    /// <summary>
    /// useNum显示
    /// </summary>
    public List<GameObject> useNumShowList;
    /// <summary>
    /// 拖拽后响应的时间;
    /// </summary>
    public float discardAnimTime;
    /// <summary>
    /// 拖拽时需要放大的list；
    /// </summary>
    public List<GameObject> scaleListWhenDrag;
}
