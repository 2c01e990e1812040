/*
 * Tab item with a select button and a toggle, tagged with an actor location, a technology tab type
 * and recommend_condition.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

// 作战科技tab项
public class WCGGGUIMonoCommonBattleTechnologyTabItem : _AALBasicUIWndMono
{
    public GameObject btnSelect;
    public EWCGActorLocation locationType;
    public int recommend_condition;
    public EWCGTechnologyTabType technologyType;
    public Toggle tgeSelect;
}


