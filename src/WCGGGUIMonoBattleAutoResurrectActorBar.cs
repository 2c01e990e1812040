/*
 * Holds the button object and the Toggle for switching automatic resurrection on or off, plus
 * static strings giving the window's asset path and object name.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using GarvaFen;


public class WCGGGUIMonoBattleAutoResurrectActorBar: _AALBasicUIWndMono {
    public GameObject autoResurrectActorBtn;
    //是否打开自动复活技能
    public Toggle openAutoResurrectActorTge;

    static public string assetPath {
        get {
            return "gui/battle.unity3d";
        }
    }

    static public string objName {
        get {
            return "win_battle_autoresurrectactor_bar";
        }
    }
}//WCGGGUIMonoBattleAutoResurrectActorBar
