/*
 * Notice entrance bar window that exposes a single button reference, with static properties
 * returning a constant bundle path and object name.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

public class WCGPGUIMonoNoticeEntranceBar : _AALBasicUIWndMono {
    // 点击入口
    public GameObject btnNotice;

    #region Native/Static
    public static string assetPath { get { return "gui/plat_gui.unity3d"; } }
    public static string objName { get { return "win_notice_entrance_bar"; } }
    #endregion
}
