/*
 * Logo window that holds one auto-loading texture reference; its static bundle path points to the
 * area GUI bundle, not the platform one.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

public class WCGPGUIMonoLogo : _AALBasicUIWndMono {
    public WCGAGUIMonoAutoLoadTexture autoLoadLogo;

    #region Native/Static
    public static string assetPath { get { return "gui/area_gui.unity3d"; } }
    public static string objName { get { return "win_logo"; } }
    #endregion
}
