/*
 * Reward window with a close button, a reward item grid and a title, plus its static asset path
 * and object name.
 */
using GarvaFen;
using UnityEngine.UI;
using UnityEngine;
public class WCGGGUIMonoGetItem : _AALBasicUIWndMono
{
    public GameObject btnClose;
    public WCGGGUIMonoCommonItemGrid monoRewardGrid;
    public Text txtTitle;

    #region property
    public static string assetPath
    {
        get { return "gui/game_gui.unity3d"; }
    }
    public static string objName
    {
        get { return "win_get_item"; }
    }
    #endregion
}
