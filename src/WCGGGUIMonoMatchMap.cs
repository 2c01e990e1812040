/*
 * Map detail view with a loading tip, map image, map name and a details button;
 * WCGGGUIMonoMatchToBeConfirmed repeats these same four fields.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

/// <summary>
/// 显示地图详细
/// </summary>
public class WCGGGUIMonoMatchMap : _AALBasicUIWndMono
{
    //加载动画
    public WCGGGUIMonoLoadingTip monoLoadingTip;
    //图片
    public RawImage imgMap;
    //地图名称
    public Text txtMapName;
    //地图详细按钮
    public GameObject btnMapDetails;

    public static string assetPath { get { return "gui/game_gui.unity3d"; } }
    public static string objName { get { return "win_match_map"; } }
}
