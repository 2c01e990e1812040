/*
 * Exposes a return button object plus the static asset path and object name strings that identify
 * this window.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using GarvaFen;


public class WCGGGUIMonoBattleAudienceControl: _AALBasicUIWndMono {
    public GameObject btnReturn;
    static public string assetPath {
        get {
            return "gui/battle.unity3d";
        }
    }

    static public string objName {
        get {
            return "win_battle_audience_control";
        }
    }
}
