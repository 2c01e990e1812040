/*
 * Timeline tip references: a line root rect and the slider transform.
 */
using UnityEngine;
using GarvaFen;

[RequireComponent(typeof(RectTransform))]
public class WCGGGUIMonoTimeLineTipUI : _AALBasicUIWndMono {
	public RectTransform lineRootGo;
	public Transform lineSlider;
}
