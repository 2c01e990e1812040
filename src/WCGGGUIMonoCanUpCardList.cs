/*
 * Window holding a close button and the upgradeable-card grid. The static assetPath and objName
 * return this window's bundle path and object name strings.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

public class WCGGGUIMonoCanUpCardList : _AALBasicUIWndMono{
    public GameObject btnClose;
    public WCGGGUIMonoCanUpCardGrid monoCardGrid;

    #region property
    public static string assetPath
    {
        get { return "gui/game_gui.unity3d"; }
    }

    public static string objName
    {
        get { return "win_can_up_card_list"; }
    }


    #endregion

}
