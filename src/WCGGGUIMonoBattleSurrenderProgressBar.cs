/*
 * Surrender progress bar window that holds a surrender grid and loads its own object from the
 * battle bundle.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

public class WCGGGUIMonoBattleSurrenderProgressBar : _AALBasicUIWndMono {
    public WCGGGUIMonoBattleSurrenderGrid progressGrid;

    public static string assetPath {
        get {
            return "gui/battle.unity3d";
        }
    }
    public static string objName {
        get {
            return "win_battle_surrender_progress_bar";
        }
    }
}
