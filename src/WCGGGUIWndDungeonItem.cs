/*
 * Dungeon list item that adds nothing to its base class's behaviour.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndDungeonItem : _ATWCGGGUIWndDungeonItem<WCGGGUIMonoBaseDungeonItem> {
	public WCGGGUIWndDungeonItem(
		WCGGGUIMonoBaseDungeonItem _wnd
	) : base (
		_wnd
	) {}
}
