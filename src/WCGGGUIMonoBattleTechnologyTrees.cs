/*
 * Technology tree window with race tabs, the technology grid, the operation detail panel, a
 * background, and a close button. It also holds a fallback level and slot location to show, and it
 * loads from the battle bundle.
 */
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

public class WCGGGUIMonoBattleTechnologyTrees : _AALBasicUIWndMono {

    public List<WCGGGUIMonoCommonBattleTechnologyTabItem> raceTabList;
    public WCGGGUIMonoBattleTechnologyGrid technologyGrid;
    public WCGGGUIMonoBattleTechnologyOperatorObjInfo operatorObjInfo;
    public GameObject TransparentBk;
    public GameObject clostBtn;
    //保底显示等级
    public long defaulShowLevel;
    //保底显示格子位置
    public EWCGActorLocation defaulShowLocation;

    public static string assetPath{
        get {
            return "gui/battle.unity3d";
        }
    }
    public static string objName {
        get {
            return "win_battle_technology_trees";
        }
    }
}
