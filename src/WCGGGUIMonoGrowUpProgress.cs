/*
 * Growth progress window: fixed asset path and object name, node and task grids, a level reward
 * text and grid with fetch and fetched objects, a mask button, and a parent transform for function
 * prefab display.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIMonoGrowUpProgress : _AALBasicUIWndMono
{
    static public string assetPath { get { return "gui/game_gui.unity3d"; } }
    static public string objName { get { return "win_grow_up"; } }
    public WCGGGUIMonoGrowUpProgressNodeGrid monoNodeGrid;
    public Text txtLevelReward;
    public WCGGGUIMonoTaskRewardGrid monoLevelRewardGrid;
    public GameObject goLevelRewardFetch;
    public GameObject goLevelRewardFetched;
    public WCGGGUIMonoGrowUpProgressTaskGrid monoTaskGrid;
    public GameObject btnMask;
    public RectTransform funcPrefabShowParent;
   
}
