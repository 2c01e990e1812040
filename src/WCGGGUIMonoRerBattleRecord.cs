/*
 * Window view with only a cancel button; the static properties give the bundle path and object
 * name used to load it.
 */
using UnityEngine;
using GarvaFen;
using System;
public class WCGGGUIMonoRerBattleRecord : _AALBasicUIWndMono {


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
            return "win_req_battle_record";
        }
    }

    #region UI Control Attribute

    public GameObject cancelBtn;
    #endregion

    #region Logic Control Attribute
    #endregion
}
