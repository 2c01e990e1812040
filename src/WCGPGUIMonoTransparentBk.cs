using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A see-through background over the whole screen that takes the clicks around an added window.
/// </summary>
public class WCGPGUIMonoTransparentBk : _AALBasicUIWndMono {
    public GameObject bkClickGo;

    #region Native/Static
    public static string assetPath { get { return "gui/plat_gui.unity3d"; } }
    public static string objName { get { return "win_transparent_bk"; } }
    #endregion
}
