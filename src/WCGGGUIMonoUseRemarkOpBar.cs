/*
 * Remark operation bar with a skill icon and a window rect, loaded from the battle bundle's
 * win_team_remark_op_bar object.
 */
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;

public class WCGGGUIMonoUseRemarkOpBar : _AALBasicUIWndMono {

    public Image skill_icon;
    public RectTransform wndRect;

    public static string assetPath {
        get {
            return "gui/battle.unity3d";
        }
    }
    public static string objName {
        get {
            return "win_team_remark_op_bar";
        }
    }

}
