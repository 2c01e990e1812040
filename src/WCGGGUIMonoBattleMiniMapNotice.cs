/*
 * Holds a notice's type, region-jump flag and range, auto-close delay and Animation, with no logic
 * of its own.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using GarvaFen;


public class WCGGGUIMonoBattleMiniMapNotice: _AALBasicUIWndMono {
    //通知类型
    public EWCGMiniMapNoticeType noticeType;
    //是否是跳转到箭头区域
    public bool isJumpTipRegion;
    //包含范围(只有isJumpTipRegion为true时有效)
    public float regionRange = 50;
    //自动关闭延迟时间
    public float autoCloseDelayTime;

    public Animation anim;
}
