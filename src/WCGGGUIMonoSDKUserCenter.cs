/*
 * User center window: a grid of entries and a back button, plus the bundle path and object name
 * used to load it.
 */
using UnityEngine;
using GarvaFen;
public class WCGGGUIMonoSDKUserCenter : _AALBasicUIWndMono {
   
    public static string assetPath
    {
        get
        {
            return "gui/game_gui.unity3d";
        }
    }

    public static string objName
    {
        get
        {
            return "win_sdk_usercenter";
        }
    }
    public WCGGGUIMonoSDKUserCenterGrid userCenterGrid;
    public GameObject btnBack;
}
