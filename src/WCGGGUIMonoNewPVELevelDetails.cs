/*
 * Detail panel for a selected level: name, description, image, reward grid, confirm and close
 * controls, and a close mask. StarGoal is serializable, so each special-challenge row's root
 * object and text can be listed in the inspector.
 */
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;


//难度标签下的某个关卡对应的右边的详情板代码
public class WCGGGUIMonoNewPVELevelDetails : _AALBasicUIWndMono {

    public Text levelNameText;

    public Text levelDetailIntorduce;

    public GameObject comfirmBtn;

    public GameObject closeBtn;

    public RawImage levelDetailTexture;

    //关卡的奖励展示
    public WCGGGUIMonoTaskRewardGrid pveLevelRewardGridMono;

    //记录的是特殊挑战的开启数和后面对应的描述
    public List<StarGoal> starDes;

    //中间的关卡点击关闭的 Mask
    public GameObject closeMask;
}

//单个关卡的特殊任务的列表
[System.Serializable]
public class StarGoal
{
    public GameObject totalRoot;
    public Text des;
}
