/*
 * Test grid of test rows, with static properties returning a constant platform-bundle path and
 * object name.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

public class WCGPGUIMonoTestGrid : _TALUGUIMonoGridWnd<WCGPGUIMonoTestGridItem> {
    #region Native/Static
    public static string assetPath { get { return "gui/plat_gui.unity3d"; } }
    public static string objName { get { return "test_grid"; } }
    #endregion
}
