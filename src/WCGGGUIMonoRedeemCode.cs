/*
 * Redeem code window: an input field, confirm and close buttons, and an Animation referenced as
 * txtInvalidAni, plus the bundle path and object name.
 */
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;
public class WCGGGUIMonoRedeemCode : _AALBasicUIWndMono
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
            return "win_redeem_code";
        }
    }

    public GameObject closeBtn;
    public GameObject confirmBtn;
    public InputField txtContent;
    public Animation txtInvalidAni;
}
