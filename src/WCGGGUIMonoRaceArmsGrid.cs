/*
 * Grid of common actor items for one race's arms, plus a mask tip object.
 */
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;

public class WCGGGUIMonoRaceArmsGrid : _TALUGUIMonoGridWnd<WCGGGUIMonoCommonActorItem> {
    public GameObject goMaskTip;
}
