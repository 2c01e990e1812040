/*
 * SDK login window that combines a login grid with a fixed list of login items. It also holds
 * object and click-target pairs for the "more" and "simple" login entries, plus a constant bundle
 * path and object name.
 */
using GarvaFen;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WCGPGUIMonoSDKLogin : _AALBasicUIWndMono {
    public WCGPGUIMonoSDKLoginGrid loginGrid;
    public List<WCGPGUIMonoSDKLoginGridItem> staticLoginList;
    public GameObject moreLoginItem;
    public GameObject moreLoginClick;
    public GameObject simpleLoginItem;
    public GameObject simpleLoginClick;
    #region Native/Static
    public static string assetPath { get { return "gui/plat_gui.unity3d"; } }
    public static string objName { get { return "win_sdk_login"; } }
    #endregion
}
