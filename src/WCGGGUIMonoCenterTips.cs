/*
 * Centre tips window holding a parent GameObject and one text-info view, plus its static asset
 * path and object name.
 */
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;

public class WCGGGUIMonoCenterTips : _AALBasicUIWndMono{
    public GameObject parentGo;
    public WCGGGUIMonoCenterTipsTxtInfo txtInfoObj;
    #region property
    public static string assetPath
    {
        get { return "gui/game_gui.unity3d"; }
    }
    public static string objName
    {
        get { return "center_tips"; }
    }
    #endregion
}
