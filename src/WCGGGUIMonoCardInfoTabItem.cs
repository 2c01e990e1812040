/*
 * References for one card info tab: select button, toggle, icon, label, the tab's type and its
 * rect.
 */
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;

[RequireComponent(typeof(RectTransform))]
public class WCGGGUIMonoCardInfoTabItem : _AALBasicUIWndMono 
{
    public GameObject btnSelect;
    public Toggle tgeSelect; // 同一个Grid 下面的toggle 底图都是公用的

	public Image imgIcon;
	public Text txtContent;

	public WCGUICardDetailTabEnum tabType;
	public RectTransform tabRect;
};
