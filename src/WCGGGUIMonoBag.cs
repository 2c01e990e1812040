/*
 * Bag window fields: fixed asset path and object name, a tab list, an item grid and a return
 * button.
 */
using UnityEngine;
using System.Collections.Generic;
using GarvaFen;

public class WCGGGUIMonoBag : _AALBasicUIWndMono
{
    static public string assetPath { get { return "gui/game_gui.unity3d"; } }
    static public string objName { get { return "win_bag"; } }
    public List<WCGGGUIMonoBagTab> tabList;
    public WCGGGUIMonoBagItemGrid itemGrid;
    public GameObject returnBtn;
}
