/*
 * Holds inspector references for a tab item: a select button, a toggle and an open flag.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;


public class WCGGGUIMonoCommonAudioSwitchTabItem : _AALBasicUIWndMono
{
    public GameObject   btnSelect;
    public bool open;
    public Toggle tgeSelect;
}
