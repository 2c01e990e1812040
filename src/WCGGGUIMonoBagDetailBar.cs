/*
 * Item detail bar with fixed asset path and object name, an item icon, a description text, a price
 * list, a no-sell object, and sell and use buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIMonoBagDetailBar : _AALBasicUIWndMono
{
    static public string assetPath { get { return "gui/game_gui.unity3d"; } }
    static public string objName { get { return "win_bag_detail"; } }
    public WCGGGUIMonoBagCommonItem itemIcon;
    public Text itemDes;
    public WCGGGUIMonoBagPriceList priceList;
    public GameObject forbidSell;
    public GameObject sellBtn;
    public GameObject useBtn;
}
