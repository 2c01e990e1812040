using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

/// <summary>
/// Left bar of the main screen. Each button pairs with a red tip, and the atlas button has two: one
/// for upgrades and one for new unlocks. The unlock items switch their objects per unlock type.
/// </summary>
public class WCGGGUIMonoMainLeftBar : _AALBasicUIWndMono
{
	/// <summary>
	/// 精灵商店按钮
	/// </summary>
	public GameObject shopBtn;
    /// <summary>
	/// 精灵商店红点
	/// </summary>
	public WCGGGUIMonoCommonRedTip monoShopRedTip;
	/// <summary>
	/// 精灵图鉴按钮
	/// </summary>
	public GameObject btnCardAtlas;
	/// <summary>
	/// 精灵图鉴可升级标记
	/// </summary>
	public WCGGGUIMonoCommonRedTip monoAtlasCanUpgradeRedTip;
	/// <summary>
	/// 精灵图鉴新解锁标记
	/// </summary>
	public WCGGGUIMonoCommonRedTip monoAtlasNewUnlockRedTip;
	/// <summary>
	/// 广告按钮
	/// </summary>
	public GameObject wonderfulVideoBtn;
    /// <summary>
	/// 社团按钮
	/// </summary>
	public GameObject btnGuild;
	/// <summary>
	/// 社团红点
	/// </summary>
	public WCGGGUIMonoCommonRedTip monoGuildRedTip;
	/// <summary>
	/// 社团有薪可领红点
	/// </summary>
	public WCGGGUIMonoCommonRedTip monoCanDonateTip;
	/// <summary>
	/// 解锁功能显示列表
	/// </summary>
	public List<WCGGGUIMonoBaseUnlockFuncItem> unlockItemList;
	/// <summary>
	///盒子商店按钮
	/// </summary>	
	public GameObject btnBoxShop;
	public WCGGGUIMonoCommonRedTip monoBoxShopRedTip;
	/// <summary>
	/// 背包按钮
	/// </summary>
	public GameObject btnBackpack;
	public WCGGGUIMonoCommonRedTip monoBackpackRedTip;
    /// <summary>
	/// 铭文按钮
	/// </summary>
	public GameObject btnEpigraph;
	public WCGGGUIMonoCommonRedTip monoEpigraphRedTip;
	/// <summary>
	/// 成就按钮
	/// </summary>
	public GameObject btnAchievement;
	public WCGGGUIMonoCommonRedTip monoAchievementRedTip;

	static public string assetPath {
		get {
			return "gui/game_gui.unity3d";
		}
	}
	static public string objName {
		get {
			return "win_main_left_bar";
		}
	}
}
