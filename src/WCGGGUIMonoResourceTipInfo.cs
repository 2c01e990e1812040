/*
 * Resource tip entry with an animation, a battle resource item, and a disable time value.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIMonoResourceTipInfo : _AALBasicUIWndMono {

    public Animation anim;
    public WCGGGUIMonoCommonBattleResItem monoResItem;
    public float disableTime;
}
