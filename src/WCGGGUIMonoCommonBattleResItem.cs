/*
 * Holds UI references for one resource entry: a type image, count and name texts, an add button
 * and a refresh animation.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

public class WCGGGUIMonoCommonBattleResItem : _AALBasicUIWndMono
{
    public Image imgResType;
    public Text txtResCount;
    public Text txtResName;

    // 增加资源按钮
    public GameObject btnAddRes;

    // 刷新资源动画
    public Animation anim;
}
