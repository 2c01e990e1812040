/*
 * Declares a season grade-reward row (icon, name, description, a nested reward grid and an
 * own-grade marker) and a container typed to hold those rows.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

public class WCGGGUIMonoSeasonGradeRewardItem : _TALUGUIMonoGridItem {
    public RawImage iconGrade;
    public Text txtGradeName;
    public Text txtGradeDesc;
    public WCGGGUIMonoTaskRewardGrid monoItemGrid;

    // 显示当前赛季段位
    public GameObject goMyGradeFlag;
}

public class WCGGGUIMonoSeasonGradeRewardItemGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoSeasonGradeRewardItem> {
}
