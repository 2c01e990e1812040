using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

/// <summary>
/// Player info panel with icon, level, experience bar and text, and grade icon.
/// </summary>
public class WCGGGUIMonoPlayerInfo : _AALBasicUIWndMono
{
	/// <summary>
	/// 玩家头像
	/// </summary>
	public WCGGGUIMonoPlayerIcon monoPlayerIcon;
	/// <summary>
	/// 玩家等级进度条
	/// </summary>
	public Slider sldExp;
	/// <summary>
	/// 等级进度条显示数
	/// </summary>
	public Text txtExp;
	/// <summary>
	/// 玩家等级
	/// </summary>
	public Text txtLevel;
	/// <summary>
	/// 等级显示
	/// </summary>
	public WCGGGUIMonoGradeIcon monoGradeIcon;

	static public string assetPath {
		get {
			return "gui/game_gui.unity3d";
		}
	}
	static public string objName {
		get {
			return "win_player_info";
		}
	}
}
