using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

/// <summary>
/// 手机屏幕玩家实体列表Item
/// </summary>
public class WCGGGUIMonoOpponentItem : _AALBasicUIWndMono
{
    /// <summary>
    /// 玩家头像
    /// </summary>
    public WCGGGUIMonoPlayerIcon playerIcon;
    /// <summary>
    /// 玩家名称
    /// </summary>
    public Text txtPlayerName;
    /// <summary>
    /// 玩家帮派图标
    /// </summary>
    public Image imgGuidl;
    /// <summary>
    /// 帮派
    /// </summary>
    public Text txtGuildName;
    /// <summary>
    /// 段位
    /// </summary>
    public Text txtScore;
    /// <summary>
    /// 准备状态；
    /// </summary>
    public RectTransform readyToggle;
    /// <summary>
    /// 是自己；
    /// </summary>
    public RectTransform selfToggle;
    /// <summary>
    /// 玩家等级
    /// </summary>
    public Text txtPlayerLv;
    //分数；
    public WCGGGUIMonoGradeIcon monoGrade;
    /// <summary>
    /// 加载进度；
    /// </summary>
    public WCGGGUIMonoOpponentItemLoadingProgress loadingProgress;
}
