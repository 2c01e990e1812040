/*
 * Property detail window references. WCGGUIPropertyDetailArrowUI ties a property type to an arrow
 * rect. Each detail item holds an icon, arrows, texts and graphics to color, and the window keeps
 * an array of those items and a color table.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

// 每一项装备加成,atk,defe, HP
[Serializable]
public class WCGGUIPropertyDetailArrowUI {
	public EWCGPropertyType propertyType;
	public RectTransform arrowRect;
}
[RequireComponent(typeof(RectTransform))]
public class WCGGGUIMonoCardPropertyDetailItem : _AALBasicUIWndMono {
	public Image   imgIcon;
	public WCGGUIPropertyDetailArrowUI[] arrowList;
	public Text txtContent;
	public Text txtPropertyName;
	public Graphic[] colorCtrlList;
}

[RequireComponent(typeof(RectTransform))]
public class WCGGGUIMonoCardPropertyDetail : _AALBasicUIWndMono {
	public Image imgIcon;
	public WCGGGUIMonoCardPropertyDetailItem[] atk_def_factor_list;
	public RectTransform wndRect;

	public GameObject btnClose;

	public Color[] colorCfgList;

	public static string assetPath {get {return "gui/game_gui.unity3d";}}
	public static string objName {get {return "win_card_property_detail";}}
}
