using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The activation code panel of the loading screen, with the tip shown when a code was refused.
/// </summary>
public class WCGPGUIMonoActivationCodeVerification : _AALBasicUIWndMono {
    public GameObject codeErrorTip;

    #region Native/Static
    public static string assetPath { get { return "gui/plat_gui.unity3d"; } }
    public static string objName { get { return "win_activation_code"; } }
    #endregion
}
