/*
 * One race choice in the race setting grid: a click button and an image.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;


/// <summary>
///  单个种族选择
/// </summary>
public class WCGGGUIMonoRaceSettingItem : _TALUGUIMonoGridItem {

    public GameObject btnClick;
    public RawImage imgArms;

}
