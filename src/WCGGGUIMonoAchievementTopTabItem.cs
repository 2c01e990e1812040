/*
 * Top tab holding a select button, a toggle and its EWCGAchievementTopBarType.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIMonoAchievementTopTabItem : _AALBasicUIWndMono
{
    public GameObject btnSelect;
    public EWCGAchievementTopBarType topBarType;
    public Toggle tgeSelect;
}
