/*
 * Sell popup with fixed object name and asset path, built from the common popup, a counter, and
 * price and gain lists.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIMonoBagPopSellItem : _AALBasicUIWndMono
{
    static public string objName { get { return "win_bag_item_sell"; }}
    static public string assetPath { get { return "gui/game_gui.unity3d"; } }
    public WCGGGUIMonoBagPopCommon popComm;
    public WCGGGUIMonoBagPopCounter sellCounter;
    public WCGGGUIMonoBagPriceList priceBar;
    public WCGGGUIMonoBagPriceList gainBar;
}
