/*
 * Window with a bind grid and a back button; the static properties name the bundle and object to
 * load.
 */
using UnityEngine;
using GarvaFen;
public class WCGGGUIMonoSDKBind : _AALBasicUIWndMono {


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
            return "win_sdk_bind";
        }
    }
    public WCGGGUIMonoSDKBindGrid bindGrid;
    public GameObject btnBack;

}
