/*
 * Grid cell with an item name label and a clickable button.
 */
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;
public class WCGGGUIMonoSDKUserCenterGridItem : _TALUGUIMonoGridItem {

    public Text txtItemName;
    public GameObject btnClickItem;
}
