using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

/// <summary>
/// Panel listing newly unlocked functions, with the player level and its animations.
/// </summary>
public class WCGGGUIMonoUnlockFuncShow : _AALBasicUIWndMono
{
	/// <summary>
	/// grid
	/// </summary>
	public WCGGGUIMonoUnlockFuncShowGrid monoUnlockFuncGrid;

	public GameObject btnClose;

	/// <summary>
	/// 动画
	/// </summary>
	public Animation anim;

	/// <summary>
	/// 动画播放的动作名称
	/// </summary>
	public List<string> unlockAnimationShow;
    /// <summary>
	/// 动画播放的时间
	/// </summary>
	public List<float> unlockShowTime;


	/// <summary>
	/// 玩家等级
	/// </summary>
	public Text levelText;

	/// <summary>
	/// 等级更新显示
	/// </summary>
	public float levelUpShowTime;

	/// <summary>
	/// Bundle path and object name used to load this window. Several panels here share the same
	/// bundle.
	/// </summary>
	static public string assetPath {
		get {
			return "gui/game_gui.unity3d";
		}
	}
	static public string objName {
		get {
			return "win_unlock_func";
		}
	}
}
