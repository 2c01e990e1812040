/*
 * Casual match window with a fight button and a close button, plus its static asset path and
 * object name.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

public class WCGGGUIMonoCasual : _AALBasicUIWndMono
{
    public GameObject btnFight;
    public GameObject btnClose;
    #region property
    public static string assetPath
    {
        get { return "gui/game_gui.unity3d"; }
    }
    public static string objName
    {
        get { return "win_casual_match"; }
    }
    #endregion
}
