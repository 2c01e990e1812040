/*
 * Main-screen chat strip view: open button, content text and the two horn rects, with the asset
 * path and object name used to load it.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIMonoMainChat : _AALBasicUIWndMono
{
	/// <summary>
	/// 喇叭1的按钮
	/// </summary>
	public GameObject btnOpen;
	public Text txtContent;
	//容器RectTransform
	public RectTransform rectBigHorn;
	//小喇叭RectTransform
	public RectTransform rectSmallHorn;
	
	static public string assetPath {
		get {
			return "gui/game_gui.unity3d";
		}
	}
	static public string objName {
		get {
			return "win_chat_info";
		}
	}
}
