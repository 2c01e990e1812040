/*
 * Inspector references for the player detail window. Groups: header (icon, name, rename, level,
 * experience, uid), battle stats, current and highest grade, and race and team configuration tabs
 * with default ids. It also holds actor and hero lineups, embedded head icon and rename panels,
 * and SDK user centre and gift code buttons. Last come three weekly target sliders and guild and
 * settings controls.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI; 
using GarvaFen;

/// <summary>
/// 个人详情面板
/// </summary>
public class WCGGGUIMonoPlayerDetailInfo : _AALBasicUIWndMono
{
    public static string assetPath { get { return "gui/game_gui.unity3d"; } }
    /// <summary>
    /// WCGGGUIMonoPlayerDetails.objName returns this same string, so both classes name one window
    /// object.
    /// </summary>
    public static string objName { get { return "win_player_detail"; } }

    //关闭按钮
    public GameObject btnClose;

    //玩家头像
    public RawImage imgIcon;
    public GameObject iconBtn;

    //玩家名字
    public Text nameText;

    //修改名称
    public GameObject changeNameBtn;
    //等级和经验
    public Text levelText;
    /// <summary>
    /// Experience slider; expText and nextLevelExpText sit beside it for the current and next-level
    /// values.
    /// </summary>
    public Slider expSlider;
    public Text expText;
    public Text nextLevelExpText;

    public Text uidText;
    public List<GameObject> uidShowList; 

    //总胜场
    public Text totalwinTimeText;
    //1v1 的胜率
    public Text oneToOneTimeText;
    //2V2 的胜率
    public Text TwoToTwoTimeText;

    //常用的种族
    public Text usuallyRaceText;

    //当前段位
    public WCGGGUIMonoGradeIcon curGrade;

    //历史最高段位
    public WCGGGUIMonoGradeIcon maxGrade;

    //设置的按钮
    public WCGGGUIMonoRuleButton monoRuleButton;

    //左边展示种族的Table
    public List<WCGGGUIMonoCommonPlayerRaceTabItem> raceTabList;
    //左边的展示队伍配置的Table
    public List<WCGGGUIMonoCommonTeamConfigTabItem> teamConfigTabList;
    //战灵队伍的ID，这个方便用来记录一个界面的状态
    public long defaulRaceID;
    /// <summary>
    /// Kept together with defaulRaceID as the team configuration the window records as its state.
    /// </summary>
    public long defaulTeamConfigID;

    //战灵队伍
    public WCGGGUIMonoTeamLineupGrid monoTeamLineUpActor;
    //英雄队伍
    public WCGGGUIMonoTeamLineupGrid monoTeamLineUpHero;

    //修改头像和修改名称的界面
    public WCGGGUIMonoHeadIconGrid headIconGridMono;
    public WCGGGUIMonoChangePlayerName changePlayerNameMono;

    //跳转SDK用户中心
    public GameObject btnSDKUserCenter;


    //礼包码
    public GameObject btnGiftCode;

    //周目标
    public WCGGGUIMonoCommonSliderInfo monoWeekExpSlider;
    public WCGGGUIMonoCommonSliderInfo monoWeekSilverSlider;
    public WCGGGUIMonoCommonSliderInfo monoWeekGuildExpSlider;

    public GameObject quitGuildBtn;
    public GameObject dismissGuildBtn;
    public Text guildName;

    public GameObject settingsBtn;
}
