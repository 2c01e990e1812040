/*
 * Item selection window with fixed asset path and object name, a selection grid, confirm and close
 * buttons, a tip object and a process text.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIMonoBagSelectItem : _AALBasicUIWndMono
{
    public static string assetPath { get { return "gui/game_gui.unity3d"; } }
    public static string objName { get { return "win_bag_select_item"; } }
    public WCGGGUIMonoBagSelectItemGrid monoGrid;
    public GameObject btnConfirm;
    public GameObject goSelectTip;
    public Text txtProcess;
    public GameObject btnClose;
}
