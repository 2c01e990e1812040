using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

/// <summary>
/// 战斗血条
/// </summary>
public class WCGGGUIMonoBloodBar : _AALBasicUIWndMono
{
    /// <summary>
    /// 血条根节点go;
    /// </summary>
    public RectTransform bloodRootGo;
    //单位的血条(80~1280)
    public Transform sldBlood;
    //单位的血条的护盾部分(0~80)
    //护盾直接在这里面找对相应的对象进行激活或者关闭。
    public Transform sldBlood_shield;
    //单位的蓝条目前不分格子的了。
    public GameObject spBarGo;
    //分格每格的数值目前没有了
    public int perGridSp = 0;
    //贴图。
    public RawImage targetImage;
    //单位的能量条(含箭头和能量条。
    public Transform sldSP;
    
    //能释放技能的标致
    public GameObject goSkillCanUseMark;
    //技能选择展示图标
    public List<GameObject> TeamSkillSelectShowList;    
    //卡牌级别文字展示的地方
    public Text cardLevelText;
    //整个等级标识整体往下瞬移 X
    public RectTransform cardLevelShowRoot;
}
