/*
 * Rule window: title and content texts inside a scroll view, with a close button, plus its bundle
 * path and object name.
 */
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;
public class WCGGGUIMonoRule : _AALBasicUIWndMono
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
            return "win_rule";
        }
    }
    public GameObject btnClose;
    public Text txtTitle;
    public Text txtContent;
    public GameObject scrollView;
}
