/*
 * Activity window fields, plus a serializable record for each tab. isConfigError flags a tab
 * record that lacks an activity id, asset path info or tab toggle.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;

[Serializable]
public class WCGGGUIActivityTabData
{
    public long activityId;
    public WCGCommonAssetPathInfo assetPathInfo;
    public WCGGGUIMonoCommonToggle monoTab;
    public EWCGGGUIActivityWndType type;
    

    public bool isConfigError()
    {
        // Only these three fields are checked, and an id of 0 counts as missing; type is not
        // checked.
        return activityId == 0 || this.assetPathInfo == null || this.monoTab == null;
    }
}

public class WCGGGUIMonoActivityWnd : _AALBasicUIWndMono
{   
    public GameObject btnClose;
    public GameObject btnQuit;

    public List<WCGGGUIMonoActivityItemWnd> activityItemList;
    public List<WCGGGUIActivityTabData> monoTabDataList;
    public Transform activityWndParentPos;

    public List<GameObject> no_activity_show;

    /// <summary>
    /// Fixed asset path and object name strings for this window.
    /// </summary>
    public static string assetPath
    {
        get { return "gui/game_gui.unity3d"; }
    }
    public static string objName
    {
        get { return "win_activity"; }
    }
}
