/*
 * Team skill operation bar that holds the skill icon and progress, the cost object and resource
 * item, the cancel and drag buttons, the window rect, and the objects shown while the skill is in
 * use. It loads from the battle bundle.
 */
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

public class WCGGGUIMonoUseTeamSkillOpBar : _AALBasicUIWndMono {
    public Image skill_icon;
    public Image skill_progress;
    public GameObject cost_go;
    public WCGGGUIMonoCommonBattleResItem monoCostResItem;
    public GameObject btnCancel;
    public GameObject btnDrag;
    public RectTransform wndRect;
    public List<GameObject> show_use_skill_icon_list;

    public static string assetPath {
        get {
            return "gui/battle.unity3d";
        }
    }
    public static string objName {
        get {
            return "win_team_skill_op_bar";
        }
    }
}
