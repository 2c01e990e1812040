/*
 * Holds a trigger-tip object, region-jump settings, a disable time and an Animation; regionRange
 * defaults to 50.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using GarvaFen;


public class WCGGGUIMonoBattleTriggerTip: _AALBasicUIWndMono {
    public GameObject goTriggerTip;
    //是否是跳转到箭头区域
    public bool isJumpTipRegion;
    //包含范围(只有isJumpTipRegion为true时有效)
    public float regionRange = 50;

    public float disableTime;

    //动画
    public Animation anim;
}
