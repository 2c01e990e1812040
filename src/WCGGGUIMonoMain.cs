using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

/// <summary>
/// Main screen window. Each unlock item switches its own objects per unlock type through
/// chgViewShow.
/// </summary>
public class WCGGGUIMonoMain : _AALBasicUIWndMono
{
	/// <summary>
	/// 等级显示组件
	/// </summary>
	public WCGGGUIMonoGradeIcon monoGrades;
	public Text txtTime;
	public RectTransform rectTime;
	/// <summary>
	/// 排位赛
	/// </summary>
	public GameObject btnQualifying;
	/// <summary>
	/// 单人
	/// </summary>
	public GameObject btnPVE;
	/// <summary>
	/// 多人
	/// </summary>
	public GameObject btnArena;
	/// <summary>
	/// 解锁功能显示列表
	/// </summary>
	public List<WCGGGUIMonoBaseUnlockFuncItem> unlockItemList;
    /// <summary>
	/// 平价房按钮
	/// </summary>
	public GameObject equitableArenaBtn;
    /// <summary>
	/// 每日首胜参赛奖励按钮
	/// </summary>
	public GameObject btnDailyGradeReward;
    //新章节解锁按钮
    public GameObject btnPVENewChapterUnlock;

	static public string assetPath {
		get {
			return "gui/game_gui.unity3d";
		}
	}
	static public string objName {
		get {
			return "win_main";
		}
	}
}
