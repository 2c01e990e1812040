/*
 * Team configuration tab: a select button, a toggle and the configuration id it represents.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIMonoCommonTeamConfigTabItem : _AALBasicUIWndMono {
    public GameObject btnSelect;
    public long teamConfigID;
    public Toggle tgeSelect;
}
