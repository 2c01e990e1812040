/*
 * Special hurt tip entry with an animation, a count text, and a disable time value.
 */
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;

public class WCGGGUIMonoSpecialHurtTipInfo : _AALBasicUIWndMono {

    public Animation anim;
    public Text txtSpecialHurtCount;
    public float disableTime;
}
