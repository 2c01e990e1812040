/*
 * Battle grid of building items that also carries a list of actor unit types set in the inspector.
 */
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

public class WCGGGUIMonoBattleBuildingGrid : _TWCGGGUIMonoBattleGrid<WCGGGUIMonoBattleGridBuildingItem>{
    public List<EWCGActorUnitType> actorUnitTypeList;
}
