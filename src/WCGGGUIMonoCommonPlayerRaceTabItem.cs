/*
 * Race tab holding a select button, a toggle and the race id it represents.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

//玩家个人详情中的种族队伍的 Tab
public class WCGGGUIMonoCommonPlayerRaceTabItem : _AALBasicUIWndMono
{
    public GameObject btnSelect;
    public long raceId;
    public Toggle tgeSelect;
}
