/*
 * Reduced card info window: close button, model anchor with its sorting order, name, base info
 * panel, quality-colored graphics, and a list of property types to show. assetPath and objName
 * return fixed strings.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;
using System.Collections.Generic;

[RequireComponent(typeof(RectTransform))]
public class WCGGGUIMonoCardInfoSimple : _AALBasicUIWndMono {
	public GameObject btnClose;

	// Actor 表现相关//
	public Transform actorBodyPos; 
	public int actor_body_order_in_layer;

	public Text txtName;
	public WCGGGUIMonoCardBaseInfo monoCardBaseInfo;
	public List<Graphic> qualityColorControlList; // qua图片/文字/星星 等品质色彩UI
	public List<EWCGPropertyType> needShowProList;

	public static string assetPath { get { return "gui/game_gui.unity3d"; } }
	public static string objName { get { return "win_card_info_simple"; } }
}
