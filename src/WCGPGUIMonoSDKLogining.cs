/*
 * Logging-in window with a single userBtn reference, plus a constant static bundle path and object
 * name.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

public class WCGPGUIMonoSDKLogining : _AALBasicUIWndMono {
    public GameObject userBtn;
    #region Native/Static
    public static string assetPath { get { return "gui/plat_gui.unity3d"; } }
    public static string objName { get { return "win_sdk_logining"; } }
    #endregion
}
