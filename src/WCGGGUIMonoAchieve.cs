/*
 * Window component with fixed asset path and object name strings, plus a list of left tab items
 * and a content grid.
 */
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;

public class WCGGGUIMonoAchieve : _AALBasicUIWndMono
{
    static public string assetPath { get { return "gui/game_gui.unity3d"; } }
    static public string objName { get { return "win_achieve"; } }

    public List<WCGGGUIMonoAchievementLeftTabItem> monoLeftTabList;
    public WCGGGUIMonoAchievementContentGrid monoItemGrid;
}
