/*
 * Grid item for one task target, with a select button, target and progress texts, and an
 * animation.
 */
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;

public class WCGGGUIMonoBattleTaskTargetItem : _TALUGUIMonoGridItem {
    public GameObject selectBtn;
    public Text TargetText;
    public Text progressText;
    public Animation anim;
}
