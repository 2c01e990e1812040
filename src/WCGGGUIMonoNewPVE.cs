using System.Collections.Generic;
using UnityEngine;
using GarvaFen;

//对应 win_new_pve
public class WCGGGUIMonoNewPVE : _AALBasicUIWndMono
{
    /// <summary>
    /// Bundle that holds the window prefab; must match the bundle the object named by objName was
    /// built into.
    /// </summary>
    public static string assetPath { get { return "gui/game_gui.unity3d"; } }

    /// <summary>
    /// Prefab object name inside the bundle; renaming the prefab without changing this breaks
    /// loading.
    /// </summary>
    public static string objName { get { return "win_new_pve"; } }

    //对应 7 个种族中 9999 为火 9998 为暗 9997 为冰 9996为水 9995 为草 9994 为钢 9993 为光
    public List<WCGGGUIMonoNewPVERaceItem> raceItemList;

    /// <summary>
    /// Placeholder entries shown for races that are not open yet.
    /// </summary>
    public List<GameObject> notOpenItemList;

    /// <summary>
    /// Return button object; its click handler is bound elsewhere by reference.
    /// </summary>
    public GameObject backBtn;


}
