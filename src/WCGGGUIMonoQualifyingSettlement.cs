using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

/// <summary>
/// 新赛季段位重置
/// </summary>
public class WCGGGUIMonoNewSeaonGradeReset : _AALBasicUIWndMono
{
    //关闭
    public GameObject btnClose;

    //段位名称
    public Text txtTitle;

    /// <summary>
    /// 段位展示
    /// </summary>
    public WCGGGUIMonoGradeIcon monoGradeIcon;
}

/// <summary>
/// 排位阶段段位奖励
/// </summary>
public class WCGGGUIMonoQualifyingGradeReward : _AALBasicUIWndMono
{
    //关闭
    public GameObject btnClose;

    //奖励名
    public Text txtRewardName;

    /// <summary>
    /// 奖励
    /// </summary>
    public WCGGGUIMonoCommonItemGrid monoRewardGrid;
}

/// <summary>
/// 赛季段位结算
/// </summary>
public class WCGGGUIMonoQualifyingGradeSettlement : _AALBasicUIWndMono
{
    //关闭
    public GameObject btnClose;

    //段位名称
    public Text txtTitle;

    /// <summary>
    /// 段位展示
    /// </summary>
    public WCGGGUIMonoGradeIcon monoGradeIcon;
}

/// <summary>
/// 排位阶段排名奖励
/// </summary>
public class WCGGGUIMonoQualifyingRankingReward : _AALBasicUIWndMono
{
    //关闭
    public GameObject btnClose;

    //奖励名
    public Text txtRewardName;

    /// <summary>
    /// 奖励
    /// </summary>
    public WCGGGUIMonoCommonItemGrid monoRewardGrid;
}

/// <summary>
/// 赛季排名结算
/// </summary>
public class WCGGGUIMonoQualifyingRankingSettlement : _AALBasicUIWndMono
{
    //关闭
    public GameObject btnClose;

    //赛季名
    public Text txtSeasonName;

    //排名
    public Text txtRanking;
}


/// <summary>
/// 赛季结算
/// </summary>
public class WCGGGUIMonoQualifyingSettlement : _AALBasicUIWndMono
{
    /// <summary>
    /// Shared GUI bundle.
    /// </summary>
    public static string assetPath { get { return "gui/game_gui.unity3d"; } }

    /// <summary>
    /// Prefab name of the season settlement window, which holds all five settlement panels.
    /// </summary>
    public static string objName { get { return "win_qualifying_settlement"; } }

    /// <summary>
    /// 赛季排名结算
    /// </summary>
    public WCGGGUIMonoQualifyingRankingSettlement monoRankingSettlement;

    /// <summary>
    /// 赛季排名奖励
    /// </summary>
    public WCGGGUIMonoQualifyingRankingReward monoRankingReward;

    /// <summary>
    /// 赛季段位结算
    /// </summary>
    public WCGGGUIMonoQualifyingGradeSettlement monoGradeSettlement;

    /// <summary>
    /// 赛季段位奖励
    /// </summary>
    public WCGGGUIMonoQualifyingGradeReward monoGradeReward;

    /// <summary>
    /// 赛季重置
    /// </summary>
    public WCGGGUIMonoNewSeaonGradeReset monoSeasonReset;
}
