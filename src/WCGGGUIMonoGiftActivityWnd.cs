/*
 * Same field layout as the activity window, including its WCGGGUIActivityTabData tab records. It
 * returns the same fixed asset path but a different object name.
 */
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;

public class WCGGGUIMonoGiftActivityWnd : _AALBasicUIWndMono
{
    public GameObject btnClose;
    public GameObject btnQuit;

    public List<WCGGGUIMonoActivityItemWnd> activityItemList;
    public List<WCGGGUIActivityTabData> monoTabDataList;
    public Transform activityWndParentPos;

    public List<GameObject> no_activity_show;


    public static string assetPath
    {
        get { return "gui/game_gui.unity3d"; }
    }
    public static string objName
    {
        get { return "win_gift_activity"; }
    }
}
