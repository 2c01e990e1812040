/*
 * Battle task window that holds the task panel, a show/hide button, and the object lists for the
 * shown and hidden states. It loads from the battle bundle.
 */
using UnityEngine;
using System.Collections.Generic;
using GarvaFen;
using UnityEngine.UI;

public class WCGGGUIMonoBattleTask : _AALBasicUIWndMono {

    public WCGGGUIMonoBattleTaskPanl battle_task_panel;
    public GameObject showHideBtn;
    public List<GameObject> showStateGoList;
    public List<GameObject> hideStateGoList;

    public static string assetPath {
        get {
            return "gui/battle.unity3d";
        }
    }
    public static string objName {
        get {
            return "win_battle_task";
        }
    }
}
