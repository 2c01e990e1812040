/*
 * Declares the lineup info window, its container grid and the grid item, which holds two team
 * lineup grids and three status markers.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

public class WCGGGUIMonoCommonLineupInfoBar : _AALBasicUIWndMono
{
	public static string assetPath
	{
		get{ return "gui/game_gui.unity3d"; }
	}
	public static string objName{ 
		get{return "win_lineup_info";}
	}

	public WCGGGUIMonoCommonLineupInfoGrid lineupInfoGrid;
}

/// <summary>
/// Declares nothing itself; the base container is typed to the item class below.
/// </summary>
public class WCGGGUIMonoCommonLineupInfoGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoCommonLineupInfoGridItem>
{
}

public class WCGGGUIMonoCommonLineupInfoGridItem : _TALUGUIMonoGridItem
{
	public WCGGGUIMonoTeamLineupGrid armsGrid;
	//英灵
	public WCGGGUIMonoTeamLineupGrid hearGrid;
	//英雄

	public GameObject goEditing;
	//编辑中
	public GameObject goReady;
	//已准备
	public GameObject goUnReady;
	//未准备
}
