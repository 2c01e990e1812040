/*
 * Declares the dungeon detail window's view. The static assetPath and objName give the bundle and
 * object to load. The fields hold the header texts, the creeps-point and team-skill grids, their
 * detail sub-panels, and lists that pair enum values with a tab toggle or a description object.
 */
using System;
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;
using LitJson;
using UnityEngine.Events;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Pairs one team skill class with the toggle that selects it.
/// </summary>
[Serializable]
public class WCGGGUITeamSkillClassTabMono
{
	public EWCGTeamSkillClass type;
	public WCGGGUIMonoCommonToggle monoTab;
}

/// <summary>
/// Pairs one description kind with the GameObject that displays it.
/// </summary>
[Serializable]
public class WCGGGUIDungeonDetailDescCfg
{
	public EWCGDungeonDetailDesc type;
	public GameObject go;
}

public class WCGGGUIMonoDungeonDetail : _AALBasicUIWndMono
{
    public static string assetPath
    {
        get { return @"gui/game_gui.unity3d"; }
    }

	public static string objName
	{
		get { return @"win_dungeon_detail"; }
	}

	public GameObject btnClose;
	public Text txtName;
	public RawImage texIcon;
	public Text txtSize;
	public Text txtType;
	public Text txtHowToPlay;

	public WCGGGUIMonoCommonClickButtonGrid monoCreepsPointGrid;
	public List<WCGGGUITeamSkillClassTabMono> monoTeamSkillClassTabList;
	public WCGGGUIMonoCommonClickButtonGrid monoTeamSkillIconGrid;

	public WCGGGUIMonoDungeonCreepsDetail monoCreepsPointDetail;
	public WCGGGUIMonoTeamSkillDetail monoTeamSkillDetail;

	public List<WCGGGUIDungeonDetailDescCfg> descGoList;
}
