/*
 * Top currency bar with fixed asset path and object name, a list of resource displays, and a power
 * and time info component.
 */
using UnityEngine;
using System.Collections.Generic;
using GarvaFen;

public class WCGGGUIMonoBagCurrencyBar : _AALBasicUIWndMono
{
    static public string assetPath { get { return "gui/game_gui.unity3d"; } }
    static public string objName { get { return "win_bag_top_currency"; } }
    public List<WCGGGUIMonoResData> monoResList;
    public WCGGGUIMonoBattleSystemPowerAndTime powerAndTimeInfo;
}
