/*
 * Holds the team skill tooltip's icon, name, type, cooldown, gold and description fields, plus a
 * rect list named for hiding on random skills and static asset path and object name strings.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using GarvaFen;


public class WCGGGUIMonoTeamSkillToolTip: _AALBasicUIWndMono {
    public Image imgIcon;
    public Text txtName;
    public Text txtType;
    public Text txtCD;
    public Image imgCDIcon;
    public Text txtGold;
    public Image imgGoldIcon;
    public Text txtDesc;
    public List< RectTransform > random_skill_hide_list;

    static public string assetPath {
        get {
            return "gui/battle.unity3d";
        }
    }

    static public string objName {
        get {
            return "win_teamskill_tooltip";
        }
    }
}//WCGGGUIMonoTeamSkillToolTip
