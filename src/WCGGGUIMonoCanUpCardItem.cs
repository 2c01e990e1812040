/*
 * Holds the scene references for one upgradeable-card grid cell: a select button, a common item
 * view, four texts and an animation.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

public class WCGGGUIMonoCanUpCardItem : _TALUGUIMonoGridItem{
    public GameObject btnSelect;
    public WCGGGUIMonoCommonItem monoItem;
    public Text txtLevel;
    public Text txtNextLevel;
    public Text txtChipNum;
    public Text txtCostTime;
    public Animation anim;
}
