/*
 * Holds the references for one tabbed window: a list of [Serializable] records pairing an
 * EWCGWonderfulTab value with its toggle, a close button object, and static strings naming the
 * shared bundle and window object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

[Serializable]
public class WCGGGUIWonderfulTabMono
{
    public EWCGWonderfulTab type;
    public WCGGGUIMonoCommonToggle monoTab;

    public WCGGGUIWonderfulTabMono()
    {
    }
}

public class WCGGGUIMonoWonderful : _AALBasicUIWndMono
{
    public List<WCGGGUIWonderfulTabMono> monoTabList;
    public GameObject closeBtn;

    public WCGGGUIMonoWonderful()
    {
    }

    public static string assetPath{ get{ return "gui/game_gui.unity3d"; } }
    public static string objName{ get{ return "win_wonderful"; } }
}
