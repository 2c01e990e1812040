/*
 * One tip entry with an animation, its text, and a disable time value.
 */
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;

public class WCGGGUIMonoBattleTipsTxtInfo : _AALBasicUIWndMono {

    public Animation anim;
    public Text text;
    public float disableTime;
}
