/*
 * Slider with a value text, plus separate objects for the at-maximum state with touch blocked or
 * allowed.
 */
using UnityEngine;
using UnityEngine.UI;           
using GarvaFen;

public class WCGGGUIMonoCommonSliderInfo : _AALBasicUIWndMono
{
    public Slider sldValue;
    public Text txtValue;

    //到顶时候不允许在触碰滑动条
    public GameObject goShowMaxNoTouch;

    //到顶可以滑动
    public GameObject goShowMaxTouch;
}
