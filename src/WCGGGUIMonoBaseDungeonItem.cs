/*
 * Inspector data for a dungeon entry (id, dungeon type, matching type), held by a UI item along
 * with its map button.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

[Serializable]
public class WCGGUIDungeonInfo{
	public long dungeonId;
	public EWCGGUIDungeonType dungeonType;
	public EWCGMatchingType matchType;
}

public class WCGGGUIMonoBaseDungeonItem : _AALBasicUIWndMono
{
	/// <summary>
	/// dungeon按钮
	/// </summary>
	public GameObject btn_map;
    /// <summary>
	/// dungeon的信息
	/// </summary>
	public WCGGUIDungeonInfo dungeonInfo;
}
