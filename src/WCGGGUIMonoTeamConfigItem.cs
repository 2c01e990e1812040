/*
 * Team configuration row with a select button, a description text and a graphics list named
 * grayGoList.
 */
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

public class WCGGGUIMonoTeamConfigItem : _TALUGUIMonoGridItem{
    public GameObject btnSelect;
    public Text descText;
    public List<MaskableGraphic> grayGoList;
}
