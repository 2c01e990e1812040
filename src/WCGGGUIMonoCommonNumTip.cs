/*
 * Number tip with an animation, a rect transform, a number text and a disable delay.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIMonoCommonNumTip : _AALBasicUIWndMono
{
    public Animation anim;
    public RectTransform rectTransform;
    public Text txtNum;

    // 禁用当前UI的自动等待时间
    public float disableTime;
}
