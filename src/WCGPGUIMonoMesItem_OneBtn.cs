/*
 * Gives the window code the message text, the button and its label, and names the bundle and
 * object to load.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A message box with one button.
/// </summary>
public class WCGPGUIMonoMesItem_OneBtn : _AALBasicUIWndMono {
    public Text textLabel;
    public GameObject btn;
    public Text btnTxt;

    #region Native/Static
    /// <summary>
    /// Same bundle as the other platform windows; objName picks this window within it.
    /// </summary>
    public static string assetPath { get { return "gui/plat_gui.unity3d"; } }
    public static string objName { get { return "win_mes_one_btn"; } }
    #endregion
}
