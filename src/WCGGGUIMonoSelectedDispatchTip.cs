/*
 * Dispatch tip window with no fields of its own; it only names its bundle and object.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIMonoSelectedDispatchTip : _AALBasicUIWndMono {

    public static string assetPath {
        get {
            return "gui/battle.unity3d";
        }
    }
    public static string objName {
        get {
            return "selceted_dispatch_tip";
        }
    }
}
