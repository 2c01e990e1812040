/*
 * Countdown window with a time text and an animation; static properties return its fixed asset
 * path and object name.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;



public class WCGGGUIMonoCountdownTime : _AALBasicUIWndMono
{
    public Text                 txtTime;
    public Animation            anim;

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
            return "win_countdown_time";
        }
    }
}
