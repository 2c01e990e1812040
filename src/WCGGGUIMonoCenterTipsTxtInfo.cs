/*
 * Single tip view made of an animation, a text and a disableTime float.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

public class WCGGGUIMonoCenterTipsTxtInfo : _AALBasicUIWndMono{
    public Animation anim;
    public Text text;
    public float disableTime;
}
