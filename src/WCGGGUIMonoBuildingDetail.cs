/*
 * Building detail window references: HP, build cost list, armor, description, and the close and
 * armor buttons. The static assetPath and objName properties return fixed strings for this window.
 */
using UnityEngine;
using System.Collections.Generic;
using GarvaFen;
using UnityEngine.UI;

[RequireComponent(typeof(RectTransform))]
public class WCGGGUIMonoBuildingDetail : _AALBasicUIWndMono {
	public WCGGGUIMonoCommonBattleResItem monoHp;
	public List<WCGGGUIMonoCommonBattleResItem> monoBuildCostList;
	public WCGGGUIMonoCommonBattleResItem monoArmor;
	public Text txtDesc;
	public GameObject btnClose;
	public GameObject btnViewArmor;

	public static string assetPath { get { return "gui/game_gui.unity3d"; } }
	public static string objName { get { return "win_building_detail"; } }
}
