/*
 * Card upgrade queue window holding the queue grid, a close button named colseBtn and an
 * animation, plus its static asset path and object name.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

public class WCGGGUIMonoCardUpQueue : _AALBasicUIWndMono{
    public WCGGGUIMonoCardUpQueueGrid cardUpQueueGridMono;
    public GameObject colseBtn;
    public Animation anim;

    #region property
    public static string assetPath
    {
        get { return "gui/game_gui.unity3d"; }
    }
    public static string objName
    {
        get { return "win_card_up_queue"; }
    }
    #endregion

}
