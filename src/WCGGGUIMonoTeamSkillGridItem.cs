/*
 * One team skill slot. It holds the icon, cooldown text and progress image, name and cost layout,
 * the random skill show and hide lists, and the use count objects. It also holds the drag
 * settings.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;
using System.Collections.Generic;

public class WCGGGUIMonoTeamSkillGridItem : _AALBasicUIWndMono {

    public Animation anim;
    public GameObject btnSkill;
    public Image skill_icon;
    public Text skill_cd;
    public Image skill_progress;
    public Text extraCostText;
    public Text txtName;
    public RectTransform rectName;
    public RectTransform rectCost;
    public RectTransform cdCantRestShow;
    public List<RectTransform> random_skill_show_list;
    public List<RectTransform> random_skill_hide_list;
    public Text useNumText;
    public List<GameObject> useNumShowList;

    // drag相关内容
    //右侧格子拖动到左侧技能条销毁时动画持续时间
    public float discardAnimTime;
    public float dragGOMinScale;// 拖拽状态下技能icon相关的缩小比例
    public List<GameObject> dragHideList;
    public List<RectTransform> dragChgScaleGoList;

    /// <summary>
    /// Both rates default to 0.1 unless the inspector sets other values.
    /// </summary>
    public float dragTriggerWidthRate = 0.1f;
    public float dragTriggerHeightRate = 0.1f;
}
