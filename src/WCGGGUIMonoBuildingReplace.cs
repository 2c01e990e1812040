/*
 * Building replacement window. It holds tab entries that pair a recommend-condition int with a tab
 * view, plus a replace card grid and a close button.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

/// <summary>
/// Serializable so the list of these pairs can be stored on the window.
/// </summary>
[System.Serializable]
public class WCGGGUICardConditionTabMono
{
    public int recommendCondition;
    public WCGGGUIMonoCardConditionTab monoTab;
}  

public class WCGGGUIMonoBuildingReplace : _AALBasicUIWndMono
{
    public List<WCGGGUICardConditionTabMono> viewTabList;

    public WCGGGUIMonoRaceArmsReplaceGrid monoRaceArmsGrid;

    public GameObject btnClose;

    public static string assetPath { get { return "gui/battle.unity3d"; } }
    public static string objName { get { return "win_building_replace"; } }
}
