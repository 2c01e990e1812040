/*
 * Holds the bottom battle bar's references: grids for arms, buildings, special buildings and
 * heroes, the team skill grids, and view-type object info. It also holds one drag item for each
 * draggable kind. It shares the battle bundle with the main battle window but loads its own object
 * from it.
 */
using UnityEngine;
using GarvaFen;
using System.Collections.Generic;

public class WCGGGUIMonoBattleBar : _AALBasicUIWndMono {

    public WCGGGUIMonoBattleActorGrid monoArmsGrid;
    public WCGGGUIMonoBattleBuildingGrid monoBuildingGrid;
    public WCGGGUIMonoBattleBuildingGrid monoSpecialBuildingGrid;
    public WCGGGUIMonoBattleHeroGrid monoHeroGrid;
    public List<WCGGGUIMonoTeamSkillGrid> monoSkillGridByType;
    public List<WCGBattleWndViewTypeGOInfo> viewTypeGoInfoList;

    #region DragItem
    /// <summary>
    /// The drag items are separate objects from the grids, one for each kind of grid entry.
    /// </summary>
    public WCGGGUIMonoBattleGridActorDragItem monoActorDragItem;
    public WCGGGUIMonoBattleGridBuildingDragItem monoBuildingDragItem;
    public WCGGGUIMonoBattleGridHeroDragItem monoHeroDragItem;
    public WCGGGUIMonoBattleTeamSkillDragItem teamskillDragItem;
    #endregion

    public static string assetPath {
        get {
            return "gui/battle.unity3d";
        }
    }
    public static string objName {
        get {
            return "win_battle_bar";
        }
    }
}
