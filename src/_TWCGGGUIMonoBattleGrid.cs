/*
 * Generic container for battle grid items that adds appear and disappear animation times, an
 * interval time and a mask object.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

[RequireComponent(typeof(RectTransform))]
public class _TWCGGGUIMonoBattleGrid<T> : _TALUGUIMonoContainerWnd<T> where T : WCGGGUIMonoBattleGridItem {
	public float disapearAniTime;
	public float apearAniTime;
	public float intervalTime;
	public GameObject maskGo;
}
