/*
 * Surrender tip bar with the progress grid, surrender and cancel buttons, and two object lists:
 * one for the tip state and one for the done state. It loads from the battle bundle.
 */
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

public class WCGGGUIMonoBattleSurrenderTipBar : _AALBasicUIWndMono {
    public WCGGGUIMonoBattleSurrenderGrid progressGrid;
    public GameObject surrenderBtn;
    public GameObject cancelBtn;
    public List<GameObject> surrenderTipShow;
    public List<GameObject> surrenderDoneShow;
    public static string assetPath {
        get {
            return "gui/battle.unity3d";
        }
    }
    public static string objName {
        get {
            return "win_battle_surrender_tip_bar";
        }
    }
}
