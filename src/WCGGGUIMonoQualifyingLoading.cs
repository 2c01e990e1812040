using UnityEngine;
using GarvaFen;
using UnityEngine.UI;

/// <summary>
/// 排位加载
/// </summary>
public class WCGGGUIMonoQualifyingLoading : _AALBasicUIWndMono
{
    /// <summary>
    /// Shared GUI bundle.
    /// </summary>
    public static string assetPath { get { return "gui/game_gui.unity3d"; } }
    /// <summary>
    /// Prefab name of the qualifying loading window.
    /// </summary>
    public static string objName { get { return "win_qualifying_loading"; } }

    /// <summary>
    /// 自己
    /// </summary>
    public WCGGGUIMonoOpponentItem monoOpponent_me;

    /// <summary>
    /// 滑块
    /// </summary>
    public RectTransform sldProgress_me;

    /// <summary>
    /// 进度
    /// </summary>
    public Text txtProgress_me;
 
    /// <summary>
    /// 对手
    /// </summary>
    public WCGGGUIMonoOpponentItem monoOpponent_enemy;

    /// <summary>
    /// 滑块
    /// </summary>
    public RectTransform sldProgress_enemy;

    /// <summary>
    /// 进度
    /// </summary>
    public Text txtProgress_enemy;

    /// <summary>
    /// 描述
    /// </summary>
    public Text txtTime;
}
