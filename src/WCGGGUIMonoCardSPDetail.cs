/*
 * Small detail window with a window rect, a close button and description text; assetPath and
 * objName return fixed strings.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

[RequireComponent(typeof(RectTransform))]
public class WCGGGUIMonoCardSPDetail : _AALBasicUIWndMono {

	public RectTransform wndRect;

	public GameObject btnClose;

	public Text txtDesc;

	public static string assetPath { get { return "gui/game_gui.unity3d"; } }
	public static string objName { get { return "win_card_sp_detail"; } }
}
