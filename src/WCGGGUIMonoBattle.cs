/*
 * Holds the main battle window's references, its mini map and its map remark items, and names the
 * battle bundle and object it loads from.
 */
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

public class WCGGGUIMonoBattle : _AALBasicUIWndMono {

    // 小地图
    public WCGGGUIMonoBattleMiniMap miniMap;
    public List<WCGGGUIMonoMapRemarkItem> monoMapRemarkList;

    public GameObject goSign;

    public GameObject allRemarkGo;

    public static string assetPath {
        get {
            return "gui/battle.unity3d";
        }
    }
    public static string objName {
        get {
            return "win_battle";
        }
    }

}
