/*
 * Selection box holding a display text and a change button.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

// 有切换的选择框
public class WCGGGUIMonoCommonSelectChgItem : _AALBasicUIWndMono
{
    public Text textShow;
    public GameObject changeBtn;
}
