using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The startup loading background: the logo, a progress bar drawn by its x scale, the percentage
/// and the tip of the current step.
/// </summary>
public class WCGPGUIMonoLoadingBk : _AALBasicUIWndMono {
    public WCGAGUIMonoAutoLoadTexture autoLoadLogo;
    public RectTransform sldProgress;
    public Text txtProgress;
    public Text txtLoadingTxt;

    #region Native/Static
    public static string assetPath { get { return "gui/plat_gui.unity3d"; } }
    public static string objName { get { return "win_loading_bk"; } }
    #endregion
}
