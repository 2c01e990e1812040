using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

/// <summary>
/// One activity entry. showWhenEmpty defaults to true, so the entry button shows even when empty
/// unless the flag is cleared.
/// </summary>
[Serializable]
public class WCGGGUIActivityButtonMono
{

	/// <summary>
	/// 活动类型
	/// </summary>
	public EWCGActivityType type;
    /// <summary>
	/// 入口按钮
	/// </summary>
	public WCGGGUIMonoCommonToggle wndMono;

	/// <summary>
	/// 为空时是否显示入口按钮
	/// </summary>
	public bool showWhenEmpty = true;
}

/// <summary>
/// Pairs a daily first win state with the object shown for it.
/// </summary>
[Serializable]
public class MonoDailyFirstVictoryStateInfo
{
	/// <summary>
	/// 每日首胜状态
	/// </summary>
	public EWCGDailyFirstWinState state;
	/// <summary>
	/// 该状态下显示的对象
	/// </summary>
	public GameObject goShow;
}

/// <summary>
/// Right bar of the main screen: task button, daily first win states, activity entries and unlock
/// items.
/// </summary>
public class WCGGGUIMonoMainRightBar : _AALBasicUIWndMono
{
	/// <summary>
	/// 任务按钮
	/// </summary>
	public GameObject btnTask;

	/// <summary>
	/// 任务红点
	/// </summary>
	public WCGGGUIMonoCommonRedTip monoTaskRedTip;

	/// <summary>
	/// 解锁功能显示列表
	/// </summary>
	public List<WCGGGUIMonoBaseUnlockFuncItem> unlockItemList;

	/// <summary>
	/// 每日首胜按钮
	/// </summary>
	public GameObject btnDailyFirstVictory;
	/// <summary>
	/// 每日首胜状态显示列表
	/// </summary>
	public List<MonoDailyFirstVictoryStateInfo> dailiyFirstVictoryStateInfoList;
	/// <summary>
	/// 活动按钮集合
	/// </summary>
	public List<WCGGGUIActivityButtonMono> activityButtonList;

	static public string assetPath {
		get {
			return "gui/game_gui.unity3d";
		}
	}
	static public string objName {
		get {
			return "win_main_right_bar";
		}
	}
}
