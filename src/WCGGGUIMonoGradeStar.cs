/*
 * Grade star element that exposes a single Animation reference.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

public class WCGGGUIMonoGradeStar : _AALBasicUIWndMono {
    public Animation anim;
}
