/*
 * Card detail window references: close buttons, unit image, name, race, type, quality, special
 * type, property grid and resource grid, plus fixed assetPath and objName strings.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

[RequireComponent(typeof(RectTransform))]
public class WCGGGUIMonoCardDetail : _AALBasicUIWndMono {
	public GameObject btnClose;
	public GameObject btnCloseOnBlur;
	public RawImage imgArms;
	public Text txtName;
	public Text txtRace;
	public Text txtType;
	public Text txtQuality;
	public Text txtSpecialType;
	public WCGGGUIMonoCardPropertyGrid monoPropertyGrid;
	public WCGGGUIMonoCardDetailResGrid monoCardDetailResGrid;

	public static string assetPath { get { return "gui/game_gui.unity3d"; } }
	public static string objName { get { return "win_card_detail"; } }
}
