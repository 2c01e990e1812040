using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

/// <summary>
/// 队伍成员
/// </summary>
public class WCGGGUIMonoTeamMember : _AALBasicUIWndMono
{
    /// <summary>
    /// 成员列表
    /// </summary>
    public List<WCGGGUIMonoTeamMemberItem> teamMemberList;
    /// <summary>
    /// 开始按钮
    /// </summary>
    public GameObject btnStart;
    /// <summary>
    /// 取消按钮
    /// </summary>
    public GameObject btnCancel;
    /// <summary>
    /// 关闭按钮
    /// </summary>
    public GameObject btnClose;
    /// <summary>
    /// 语音WhatGrid
    /// </summary>
    public WCGGGUIMonoCommonVoice voice;
    /// <summary>
    /// 好友邀请;
    /// </summary>
    public WCGGGUIMonoFriendInviteListBar friendInviteListBar;

    /// <summary>
    /// Loaded from the game GUI bundle, not the battle bundle.
    /// </summary>
    public static string assetPath { get { return "gui/game_gui.unity3d"; } }
    public static string objName { get { return "win_team_member"; } }
}
