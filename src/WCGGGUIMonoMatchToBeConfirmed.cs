using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

/// <summary>
/// 匹配完成
/// </summary>
public class WCGGGUIMonoMatchToBeConfirmed : _AALBasicUIWndMono
{
    /// <summary>
    /// 状态
    /// </summary>
    public Text txtState;
    /// <summary>
    /// 倒计时
    /// </summary>
    public Text txtTime;
    /// <summary>
    /// 组队信息
    /// </summary>
    public WCGGGUIMonoTeamMemberGrid teamMemberGrid;
    /// <summary>
    /// 对手信息
    /// </summary>
    public WCGGGUIMonoOpponentGrid opponentGrid;
    /// <summary>
    /// 准备按钮
    /// </summary>
    public GameObject btnReady;

    //加载动画
    public WCGGGUIMonoLoadingTip monoLoadingTip;
    //图片
    public RawImage imgMap;
    //地图名称
    public Text txtMapName;
    //地图详细按钮
    public GameObject btnMapDetails;
    
    /// <summary>
    /// The object name is win_match_succeed, which differs from the class name.
    /// </summary>
    public static string assetPath { get { return "gui/game_gui.unity3d"; } }
    public static string objName { get { return "win_match_succeed"; } }
}
