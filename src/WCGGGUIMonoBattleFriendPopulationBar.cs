/*
 * Battle window that wraps a single friend-population grid; the grid holds the item list.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

/// <summary>
/// 战斗中的好友人气条窗口;
/// </summary>
public class WCGGGUIMonoBattleFriendPopulationBar : _AALBasicUIWndMono
{
    /// <summary>
    /// Container whose items are WCGGGUIMonoBattleFriendPopulationItem.
    /// </summary>
    public WCGGGUIMonoBattleFriendPopulationGrid friendGroup;

    public static string assetPath { get { return "gui/battle.unity3d"; } }
    public static string objName { get { return "win_battle_friend_population"; } }
}
