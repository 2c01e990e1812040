/*
 * Window with only a close button; the static properties name its bundle path and window object.
 */
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;

public class WCGGGUIMonoRechargeCD : _AALBasicUIWndMono
{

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
            return "win_recharge_cd";
        }
    }
    public GameObject btnClose;
}
