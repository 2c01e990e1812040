using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The version labels: client, server, game resources and area (platform) resources.
/// </summary>
public class WCGPGUIMonoVersion : _AALBasicUIWndMono {
    public Text ClientVersion;
    public Text ServerVersion;
    public Text AssetsVersion;
    public Text AreaPlatVersion;

    #region Native/Static
    public static string assetPath { get { return "gui/plat_gui.unity3d"; } }
    public static string objName { get { return "win_version"; } }
    #endregion
}
