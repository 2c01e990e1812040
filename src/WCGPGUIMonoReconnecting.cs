/*
 * Reconnecting window with no references of its own, only its constant static bundle path and
 * object name.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

public class WCGPGUIMonoReconnecting : _AALBasicUIWndMono {
    #region Native/Static
    public static string assetPath { get { return "gui/plat_gui.unity3d"; } }
    public static string objName { get { return "win_reconnecting"; } }
    #endregion
}
