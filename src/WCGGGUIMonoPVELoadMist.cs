/*
 * PVE loading-screen view holding a tip, a progress rect, a per-prefab fade time and an
 * auto-loaded logo, plus its asset path and object name.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

public class WCGGGUIMonoPVELoadMist : _AALBasicUIWndMono
{
	public WCGGGUIMonoLoadingTip monoLoadingTip;
	public RectTransform processSlider;
	public float SinglePrefabfadeTime;
	public WCGAGUIMonoAutoLoadTexture autoLoadLogo;

	static public string assetPath {
		get {
			return "gui/game_gui.unity3d";
		}
	}
	static public string objName {
		get {
			return "win_pve_loading_mist";
		}
	}
}
