/*
 * Declares the quick message editor window's view. assetPath and objName give what to load. The
 * fields hold its five buttons, the grid of selected messages, and a list pairing each quick
 * message type with the tab toggle over the selectable message grid.
 */
using System;
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[Serializable]
public class WCGGGUIEditQuickMessageTabMono
{
	public EWCGQuickMessageType type;
	public WCGGGUIMonoCommonToggle monoTab;
}

public class WCGGGUIMonoEditQuickMessage : _AALBasicUIWndMono
{
	public static string assetPath
	{
		get { return @"gui/game_gui.unity3d"; }
	}

	public static string objName
	{
		get { return @"win_edit_quick_message"; }
	}

	public GameObject btnReturn;
	public GameObject btnReset;
	public GameObject btnChange;
	public GameObject btnCancel;
	public GameObject btnConfirm;

	public WCGGGUIMonoSelectedQuickMessageGrid monoSelectedGrid;
	public List<WCGGGUIEditQuickMessageTabMono> monoTabList;
	public WCGGGUIMonoCommonSelectButtonGrid monoQuickMessageGrid;
}
