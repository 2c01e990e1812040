/*
 * Scrolling label view with text, scroll speed and mask width, plus static asset paths and object
 * names for its normal and battle variants.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIMonoBaseRaceLamp : _AALBasicUIWndMono
{
	/// <summary>
	/// 标签的文本组件
	/// </summary>
	public Text text;
	/// <summary>
	/// 当文字长度大于mask图片长度时, 滚动文字控制, 产生滚动效果
	/// </summary>
	public int perSecondPix;
	/// <summary>
	/// mask图片的长度
	/// </summary>
	public int maskWidth;

	/// <summary>
	/// The battle variant comes from a separate asset file from the one assetPath names.
	/// </summary>
	static public string battleAssetPath {
		get {
			return "gui/battle.unity3d";
		}
	}
	static public string battleObjName {
		get {
			return "battle_hose_race_lamp";
		}
	}
	static public string assetPath {
		get {
			return "gui/game_gui.unity3d";
		}
	}
	static public string objName {
		get {
			return "horse_race_lamp";
		}
	}
}
