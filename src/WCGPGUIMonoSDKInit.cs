/*
 * SDK initialisation window that holds one tip text, with static properties returning a constant
 * bundle path and object name.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

public class WCGPGUIMonoSDKInit : _AALBasicUIWndMono {
    public Text txtSDKInitTip;

    #region Native/Static
    public static string assetPath { get { return "gui/plat_gui.unity3d"; } }
    public static string objName { get { return "win_sdk_init"; } }
    #endregion
}
