/*
 * Hero replacement window with the same card grid type as WCGGGUIMonoBuildingReplace, a close
 * button and a list of arrow objects.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

/// <summary>
/// 英雄建筑替换窗口；
/// </summary>
public class WCGGGUIMonoHeroBuildingReplace : _AALBasicUIWndMono
{
    public WCGGGUIMonoRaceArmsReplaceGrid monoRaceArmsGrid;

    public GameObject btnClose;

    public List<GameObject> goArrowList;

    public static string assetPath { get { return "gui/battle.unity3d"; } }
    public static string objName { get { return "win_hero_replace"; } }
}
