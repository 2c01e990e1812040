/*
 * Grid of account rows, with static properties returning a constant platform-bundle path and
 * object name.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

public class WCGPGUIMonoAcountGrid : _TALUGUIMonoGridWnd<WCGPGUIMonoAcountGridItem> {
    #region Native/Static
    public static string assetPath { get { return "gui/plat_gui.unity3d"; } }
    public static string objName { get { return "account_grid"; } }
    #endregion
}
