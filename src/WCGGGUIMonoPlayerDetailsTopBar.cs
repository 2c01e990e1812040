/*
 * Top bar shared by the player detail tabs: head, uid, name, level and experience, current and
 * highest grade, guild name and three weekly target sliders. It also holds buttons for renaming,
 * the head, friend requests and guild actions.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIMonoPlayerDetailsTopBar : _AALBasicUIWndMono
{
    public WCGGGUIMonoPlayerIcon playerHead;
    public Text uIdText;
    public Text playerNameText;

    //玩家的等级和经验
    public WCGGGUIMonoCommonSliderInfo playerExpMono;

    //玩家的等级
    public Text playerLvText;

    //玩家的当前段位 和玩家的最高段位
    public WCGGGUIMonoGradeIcon curGradeMono;
    public WCGGGUIMonoGradeIcon maxGradeMono;

    //公会名字
    public Text guildNameText;

    //周目标的进度
    public WCGGGUIMonoCommonSliderInfo weeklyExpMono;
    public WCGGGUIMonoCommonSliderInfo weeklySilverMono;
    public WCGGGUIMonoCommonSliderInfo weeklyGuildExpMono;

    public GameObject changeNameBtn;
    public GameObject playerHeadBtn;

    public GameObject addFriendBtn;
    public GameObject alreadyApplyFriendBtn;
    public GameObject alreadyFriendBtn;

    public GameObject kickGuildMemberBtn;
    public GameObject setAsGuildMasterBtn;
    public GameObject quitGuildBtn;

    /// <summary>
    /// Object groups for each viewer case: self, friend, guild master or member viewing self or
    /// others, and a normal player. The code that picks which group shows lies outside this class.
    /// </summary>
    public List<GameObject> seeSelfDetails;
    public List<GameObject> seeFriendDetails;
    public List<GameObject> guildMasterSeeMember;
    public List<GameObject> guildMasterSeeSelf;
    public List<GameObject> guildMemberSeeMember;
    public List<GameObject> guildMemberSeeSelf;

    public List<GameObject> seeNormalPlayerDetails;
}
