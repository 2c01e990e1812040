/*
 * Common toggle extended with a single lock view reference.
 */
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;

/// <summary>
/// 显示持条件状态的Tab
/// </summary>
[RequireComponent(typeof(RectTransform))]
public class WCGGGUIMonoCardConditionTab : WCGGGUIMonoCommonToggle {
    public WCGGGUIMonoCommonLock monoLock;
}
