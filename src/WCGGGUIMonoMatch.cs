using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

/// <summary>
/// 匹配对战
/// </summary>
public class WCGGGUIMonoMatch : _AALBasicUIWndMono
{
    /// <summary>
    /// 动画
    /// </summary>
    public Animator anim;
    /// <summary>
    /// 取消按钮
    /// </summary>
    public GameObject btnCancel;
    /// <summary>
    /// 计数器
    /// </summary>
    public  Text countDownText;
    /// <summary>
    /// 显示；
    /// </summary>
    public WCGGGUIMonoLoadingTip monoLoadingTip;
    /// <summary>
    /// 匹配的模式
    /// </summary>
    public Text matchTypeName;

    /// <summary>
    /// Loaded from the game GUI bundle under this object name.
    /// </summary>
    public static string assetPath { get { return "gui/game_gui.unity3d"; } }
    public static string objName { get { return "win_match"; } }
}
