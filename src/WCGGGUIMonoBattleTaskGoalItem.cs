/*
 * Grid item for one goal: objects shown when the goal is done, goal text, progress text, and an
 * animation.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIMonoBattleTaskGoalItem : _TALUGUIMonoGridItem {

    public List<GameObject> goalDoneShow;
    public Text goalText;
    public Text progressText;
    public Animation anim;
}
