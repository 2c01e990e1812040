/*
 * Use popup with fixed object name and asset path, built from the common popup and a counter.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIMonoBagPopUseItem : _AALBasicUIWndMono
{
    static public string objName { get { return "win_bag_item_use"; } }
    static public string assetPath { get { return "gui/game_gui.unity3d"; } }
    public WCGGGUIMonoBagPopCommon popComm;
    public WCGGGUIMonoBagPopCounter counter;
}
