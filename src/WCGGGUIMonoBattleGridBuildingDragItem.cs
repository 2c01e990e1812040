/*
 * Holds references for the building icon that follows a drag from the battle grid: its animation,
 * icon, produced-unit image, cost list and the objects scaled while dragging.
 */
using UnityEngine;
using System.Collections.Generic;
using GarvaFen;
using UnityEngine.UI;

[RequireComponent(typeof(RectTransform))]
public class WCGGGUIMonoBattleGridBuildingDragItem : _AALBasicUIWndMono {
	public Animation anim;
	public RawImage rImagIcon;
	public GameObject productArms;
	public Image imgProductArms;
	public List<WCGGGUIMonoCommonBattleResItem> costResList; 
	public List<GameObject> scaleListWhenDrag;
}
