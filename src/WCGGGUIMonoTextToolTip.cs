/*
 * Holds one description Text for a plain text tooltip and the static strings for its asset path
 * and object name.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using GarvaFen;


public class WCGGGUIMonoTextToolTip: _AALBasicUIWndMono {
    public Text txtDesc;

    static public string assetPath {
        get {
            return "gui/battle.unity3d";
        }
    }

    static public string objName {
        get {
            return "win_text_tooltip";
        }
    }
}//WCGGGUIMonoTextToolTip
