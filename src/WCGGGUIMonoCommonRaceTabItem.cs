/*
 * Race tab entry: a select button and toggle, a raceId that defaults to 0, and two red tip views.
 */
using GarvaFen;
using UnityEngine.UI;
using UnityEngine;

public class WCGGGUIMonoCommonRaceTabItem : _AALBasicUIWndMono
{
    public GameObject btnSelect;
    public long raceId = 0;
    public Toggle tgeSelect;
    public WCGGGUIMonoCommonRedTip monoAtlasCanUpgradeRedTip;
    public WCGGGUIMonoCommonRedTip monoAtlasNewUnlockRedTip;
}
