using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;


/// <summary>
/// 新的匹配界面
/// </summary>
public class WCGGGUIMonoQualifying : _AALBasicUIWndMono
{
    /// <summary>
    /// Shared GUI bundle.
    /// </summary>
    public static string assetPath { get { return "gui/game_gui.unity3d"; } }
    /// <summary>
    /// Prefab name of the qualifying window.
    /// </summary>
    public static string objName { get { return "win_qualifying"; } }

    /// <summary>
    /// Return button.
    /// </summary>
    public GameObject btnReturn;

    //规则按钮
    public WCGGGUIMonoRuleButton monoRuleButton;

    //单人的赛季
    public List<WCGGGUIMonoMatchDungeon> btnFightList;

    //多人的赛季
    public WCGGGUIMonoMatchMulti monoMultiFight;

    //排行榜
    public GameObject btnRanking;

    //每日段位奖励
    public GameObject btnDailyGradeReward;

    //赛季段位奖励
    public GameObject btnSeasonGradeReward;
    
    //锁列表
    public List<WCGGGUIMonoCommonFunctionLock> monoLockList;

    //玩家资源拥有展示
    public List<WCGGGUIMonoResData> monoResList;

    //赛季时间
    public Text txtTime;

    //赛季时间分割线
    public RectTransform rectTime;

    /// <summary>
    /// 展示段位图标的位置
    /// </summary>
    public Transform posGradeIcon;

    //每日段位奖励物品
    public WCGGGUIMonoTaskRewardGrid monoDailyGradeItemGrid;

    //赛季段位奖励物品
    public WCGGGUIMonoTaskRewardGrid monoCurGradeRewardItemGrid;
}

/// <summary>
/// 匹配副本模式，匹配|对战练习
/// </summary>
public class WCGGGUIMonoMatchDungeon : _AALBasicUIWndMono
{
    //赛季模式
    public EWCGMatchingType matchType;
    //模式开启按钮
    public GameObject btnSelect;
}

/// <summary>
/// 多人赛季模式，10v10，1v1双排，3v3三排
/// </summary>
public class WCGGGUIMonoMatchMulti : _AALBasicUIWndMono
{
    //开启状态
    public List<WCGGGUIMonoMatchMultiItem> multiQualifyGoList;

}

/// <summary>
/// 多人模式开启
/// </summary>
public class WCGGGUIMonoMatchMultiItem : _AALBasicUIWndMono
{
    //赛季模式
    public EWCGMatchingType matchType;
    /// <summary>
    /// Feature lock type checked before this mode can be opened.
    /// </summary>
    public EWCGLockFuncType unlockFuncType;

    /// <summary>
    /// 开启按钮
    /// </summary>
    public GameObject BtnTeamFriend;

    /// <summary>
    /// 开启状态
    /// </summary>
    public GameObject goEnable;

    /// <summary>
    /// 开启时间
    /// </summary>
    public Text txtEnableTime;

    /// <summary>
    /// 关闭状态
    /// </summary>
    public GameObject goDisable;

    /// <summary>
    /// 关闭时间
    /// </summary>
    public Text txtDisableTime;

    /// <summary>
    /// 开启锁
    /// </summary>
    public WCGGGUIMonoBaseUnlockFuncItem goEnableMonoLock;
}
