/*
 * Notice window with a close button, a notice-info display and a window Animation, plus two floats
 * that store the show and hide animation times, and a constant bundle path and object name.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

public class WCGPGUIMonoNotice : _AALBasicUIWndMono {
    public GameObject btnClose;

    // 显示信息
    public WCGGGUIMonoNoticeInfo monoNoticeInfo;

    // 显示动画
    public Animation wndAnim;
    public float hide_anim_time;
    public float show_anim_time;
    #region Native/Static
    public static string assetPath { get { return "gui/plat_gui.unity3d"; } }
    public static string objName { get { return "win_before_notice"; } }
    #endregion
}
