/*
 * Declares the mail window's view. assetPath and objName give the bundle and object to load. The
 * fields hold its four buttons, the mail grid and the reward and normal mail detail panels.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;
using UnityEngine.EventSystems;

public class WCGGGUIMonoEmail : _AALBasicUIWndMono 
{
    public static string assetPath
    {
        get { return @"gui/game_gui.unity3d"; }
    }

    public static string objName
    {
        get { return @"win_email"; }
    }

    public GameObject quickAccessBtn;
    public GameObject quickDeleteBtn;
    public GameObject closeBtn;
    public GameObject returnBtn;

    public WCGGGUIMonoEmailGrid emailGridMono;
    public WCGGGUIMonoRewardEmailDetail rewardEmailDetailMono;
    public WCGGGUIMonoNormalEmailDetail normalEmailDetailMono;
}
