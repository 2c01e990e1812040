/*
 * Holds a single Text for the countdown readout and static strings for this window's asset path
 * and object name.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using GarvaFen;



public class WCGGGUIMonoAudienceWaitWithCountDown: _AALBasicUIWndMono {
    public Text countDown;

    static public string assetPath {
        get {
            return "gui/battle.unity3d";
        }
    }

    static public string objName {
        get {
            return "win_battle_audience_count_down";
        }
    }
}
