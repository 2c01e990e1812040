/*
 * Battle tips window that holds a parent object and a text info object, and loads the battle_tips
 * object from the battle bundle.
 */
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;

public class WCGGGUIMonoBattleTips : _AALBasicUIWndMono {

    public GameObject parentGo;
    public WCGGGUIMonoBattleTipsTxtInfo txtInfoObj;

    public static string assetPath {
        get {
            return "gui/battle.unity3d";
        }
    }
    public static string objName {
        get {
            return "battle_tips";
        }
    }
}
