/*
 * Detail view that holds the list of goal items for the battle task goal.
 */
using UnityEngine;
using GarvaFen;
using System.Collections.Generic;

public class WCGGGUIMonoBattleTaskGoalDetail : _AALBasicUIWndMono {

    public List<WCGGGUIMonoBattleTaskGoalItem> goal_list;
}
