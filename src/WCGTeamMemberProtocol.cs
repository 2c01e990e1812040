/*
 * Turns team actions into match-op server requests and handles the replies and server pushes that
 * come back. Each request is built by the match-op writer and sent through the client listener,
 * most of them with the current TeamID from the team manager. Any reply whose error code is not
 * NONE is shown in the centre tips window. Incoming membership, lineup, ready and voice changes
 * are written into the team manager, whose events redraw the team window. One flag keeps invite
 * prompts to one at a time, and joining a team requests full team info, which then queues the team
 * member UI node and creates voice.
 */
using System.Collections.Generic;

using GarvaFen;

using Common;

/// <summary>
/// 队伍成员 协议
/// </summary>
public class WCGTeamMemberProtocol : WCGSingleton<WCGTeamMemberProtocol>
{
    /// <summary>
    /// True while an invite prompt is on screen. It is set when the prompt opens and cleared by
    /// either button, so invites that arrive in between are auto-rejected.
    /// </summary>
    private bool _m_bInviteState;
  
    public WCGTeamMemberProtocol()
    {
        _m_bInviteState = false;
    }

    #region 创建队伍
    #region 创建队伍 - 请求发送
    /// <summary>
    /// 创建队伍
    /// </summary>
    /// <param name="_matchType">匹配类型</param>
    public void sendCreateTeamMsg(EWCGMatchingType _matchType)
    {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_002_MatchOp.make_007_ReqSetupMatchTeam(_matchType));
    }
    #endregion

    #region 创建队伍 - 请求回包
    /// <summary>
    /// 创建队伍回包
    /// </summary>
    /// <param name="_errorCode">错误码</param>
    public void receiveCreateTeamMsg(EWCGErrorType _errorCode)
    {
        // A successful reply does nothing here; only errors are shown.
        if (EWCGErrorType.NONE != _errorCode)
        {
            showError(_errorCode);
        }
    }
    #endregion
    #endregion

    #region 离开队伍
    #region 离开队伍 - 请求发送
    /// <summary>
    /// 发送 - 离开队伍
    /// </summary>
    public void sendLeaveTeamMsg()
    {
        // The team manager's current TeamID tells the server which team to leave.
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_002_MatchOp.make_013_ReqLeaveMatchTeam(WCGSingleton<WCGTeamMemberMgr>.instance.TeamID));
    }
    #endregion

    #region 离开队伍 - 发送回调
    /// <summary>
    /// 回调 - 离开队伍
    /// </summary>
    public void receiveSendLeaveTeamMsgCallBack(EWCGErrorType _errorCode)
    {      
        if (EWCGErrorType.NONE != _errorCode)
        {
            showError(_errorCode);
        }
    }

    public void receiveLeaveTeamMsg()
    {//自己被踢回调
        // Being kicked is handled the same way as a disband, through the manager's teamDisbanded.
        WCGSingleton<WCGTeamMemberMgr>.instance.teamDisbanded();
    }
    #endregion
    #endregion

    #region 邀请 普通队伍（包含 小队 ｜ 车队）
    #region 邀请 普通队伍 - 请求发送
    /// <summary>
    /// 发送 - 邀请加入队伍
    /// </summary>
    /// <param name="_invitePlayerUid">要邀请的玩家UID</param>
    public void sendInvitePlayerMsg(long _invitePlayerUid)
    {
        // Two local checks run before sending. A player already in the pending-invite list is not
        // invited again, and a full team blocks invites. Each check shows a tip and returns
        // without sending a request.
        if (WCGSingleton<WCGTeamMemberMgr>.instance.isExistSendInviteMsgUIDList(_invitePlayerUid))
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*existjointeamlist"));
            return;
        }

        if (WCGSingleton<WCGTeamMemberMgr>.instance.isTeamFull())
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*ErrorType_" + EWCGErrorType.CUSTOMGAME_ACCEPT_TEAM_FULL)); 
            return;
        }

        WCGGSClientListener.sendMsgByLog(WCGGSWriter_002_MatchOp.make_008_ReqInvitePlayer(_invitePlayerUid, WCGSingleton<WCGTeamMemberMgr>.instance.TeamID));

        // This tip appears as soon as the request is sent, before any server reply.
        WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*cuscalsendinvite"));
    }
    #endregion

    #region 邀请 普通队伍 - 发送回调
    /// <summary>
    /// 接收 发送回调
    /// </summary>
    public void receiveSendInvitePlayerMsgCallBack(EWCGErrorType _errorCode, long _invitedUid)
    {
        if (EWCGErrorType.NONE != _errorCode)
        {
            showError(_errorCode);
            return;
        }

        // Only a successful reply records the invitee as pending, and that record is what the
        // duplicate check in sendInvitePlayerMsg reads.
        WCGSingleton<WCGTeamMemberMgr>.instance.addSendInviteMsgUID(_invitedUid);
    }

    /// <summary>
    /// 收到 - 拒绝邀请加入队伍回包
    /// </summary>
    /// <param name="_uid"></param>
    /// <param name="_name"></param>
    /// <param name="_isAutoReject"></param>
    public void receiveRejectJoinTeamMsg(long _uid, string _name, bool _isAutoReject)
    {
        // A rejection removes the UID from the pending list so the player can be invited again.
        // Automatic rejections show different tip text.
        WCGSingleton<WCGTeamMemberMgr>.instance.removeSendInviteMsgUID(_uid);
        if (_isAutoReject)
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*autorejectjointeam"));
        }
        else
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*rejectjointeam"));
        }
    }

    #endregion
    #endregion

    #region 增加队伍成员
    /// <summary>
    /// 收到 - 增加一个 队伍成员
    /// </summary>
    /// <param name="_memberInfo"></param>
    public void receiveAddTeamMemberMsg(Common.ZALSALIO_MatchTeamMember _memberInfo)
    {
        // Any new member clears every pending invite, not only the one for the player who joined.
        WCGSingleton<WCGTeamMemberMgr>.instance.clearSendInviteMsgUIDLIst();
        WCGSingleton<WCGTeamMemberMgr>.instance.addTeamMember(_memberInfo);

        // When the added member is this player, full team info is requested so the whole roster
        // can be loaded.
        if (_memberInfo.getUid() == WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID)
        {//是我自己加入队伍

            sendReqMatchTeamInfo();
        }
    }
    #endregion

    #region 离开队伍成员
    /// <summary>
    /// 收到 - 离开一个 队伍成员
    /// </summary>
    /// <param name="_uid"></param>
    public void receiveLeaveTeamMemberMsg(long _uid)
    {
        WCGSingleton<WCGTeamMemberMgr>.instance.removeTeamMemberByUID(_uid);
    }
    #endregion

    #region 设置队伍阵容信息
    #region 设置队伍阵容信息 - 请求发送
    /// <summary>
    /// 发送 - 设置队伍阵容信息
    /// </summary>
    /// <param name="_teamSetting">阵容信息</param>
    public void sendSetTeamLineUpMsg(LANRARIABattleTeamInfo _teamSetting)
    {
        // Both overloads send the same lineup request with the current TeamID. This one converts a
        // team info object with toData; the other passes the lineup fields directly.
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_002_MatchOp.make_016_ReqSetTeamLineup(_teamSetting.toData(), WCGSingleton<WCGTeamMemberMgr>.instance.TeamID));
    }

    public void sendSetTeamLineUpMsg(long _raceId, List<long> _actorList, List<long> _heroList, long _houseActorId, long _bowTowerActorId)
    {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_002_MatchOp.make_016_ReqSetTeamLineup(_raceId, _actorList, _heroList, _houseActorId, _bowTowerActorId, WCGSingleton<WCGTeamMemberMgr>.instance.TeamID));
    }
    #endregion

    #region 设置队伍阵容信息 - 回调接收
    /// <summary>
    /// 回调 - 设置队伍阵容信息
    /// </summary>
    /// <param name="_errorCode">错误码</param>
    public void receiveSetTeamLineUpMsgCallBack(EWCGErrorType _errorCode)
    {
        if (EWCGErrorType.NONE != _errorCode)
        {
            showError(_errorCode);
        }
        else
        {//加入匹配队列
            // On success the team member UI node is queued.
            WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueTeamMemberNode());
        }
    }
    #endregion
    #endregion

    #region 收到 - 小队 成员阵容信息发生变化
    /// <summary>
    /// 收到 - 小队 成员阵容信息发生变化
    /// </summary>
    /// <param name="_uid"></param>
    /// <param name="_lineupInfo">阵容信息</param>
    public void receiveTeamMemberLineUpUpdate(long _uid, Common_Lineup _lineupInfo)
    {
        WCGSingleton<WCGTeamMemberMgr>.instance.refreshTeamMemberLineUpInfo(_uid, _lineupInfo);        
    }
    #endregion

    #region 匹配操作

    public void receiveMatchBeginMsg()
    {
        // When matching begins, the main queue node is queued and the match scene is entered in
        // its MATCHING view.
        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(WCGGUIWndQueueMainNode.instance);
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneMatch>.instance.enterScene(EWCGSceneQualifyingViewType.MATCHING);
    }

    #endregion

    #region 邀请加入 普通队伍（包含 小队 ｜ 车队）
    /// <summary>
    /// 收到 - 邀请加入队伍
    /// </summary>
    /// <param name="_inviterUid"></param>
    /// <param name="_inviterName"></param>
    public void receiveMatchInviteMsg(long _teamSerialize, long _inviterUid, string _inviterName, int _teamPlayerNum)
    {
        // Auto-reject happens when a prompt is already open, or when a battle stage exists and the
        // player's server state is not IDLE. Both cases reply with _isAutoReject true so the
        // inviter sees the automatic message.
        if (_m_bInviteState || (null != _AWCGGStageBattle.instance && EWCGUserState.IDLE != WCGSingleton<WCGPlayerMgr>.instance.playerInfo.playerStateMachine.curState.serverState))
        {
            // The auto-reject path returns at once and leaves _m_bInviteState unchanged.
            sendRejectJoinMatchTeamMsg(_teamSerialize,_inviterUid, true);
            return;
        }

        // Set before the prompt opens, so any invite that arrives meanwhile takes the auto-reject
        // path.
        _m_bInviteState = true;

        // The prompt text is formatted from the inviter's name, the inviter's UID and the team's
        // player count.
        WCGPMesMgr.instance.showTwoBtnMes(string.Format(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*jointeamtip"), _inviterName, _inviterUid, _teamPlayerNum), WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*refuse"),
            delegate() {
                // Each button clears the flag before it replies, so the next invite can open a new
                // prompt.
                _m_bInviteState = false;
                sendRejectJoinMatchTeamMsg(_teamSerialize, _inviterUid,false);
            }
        , WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*agree"),
            delegate()
            {
                _m_bInviteState = false;
                sendAgreeJoinMatchTeamMsg(_teamSerialize, _inviterUid);               
            }
        );
    }

    private void sendAgreeJoinMatchTeamMsg(long _teamSerialize, long _inviterUid)
    {
        // Agreeing and rejecting use the same join request. Here accept is true and auto-reject is
        // false.
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_002_MatchOp.make_011_ReqJoinMatchTeam(_teamSerialize, _inviterUid,true,false));
    }

    /// <summary>
    /// 发送 小队 拒绝加入队伍   （干掉提示框）
    /// </summary>
    /// <param name="_teamSerialize"></param>
    /// <param name="_inviterUid"></param>
    /// <param name="_isAutoReject"></param>
    private void sendRejectJoinMatchTeamMsg(long _teamSerialize, long _inviterUid, bool _isAutoReject)
    {
        // The same join request with accept set to false; _isAutoReject tells the inviter whether
        // the player refused or the refusal was automatic.
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_002_MatchOp.make_011_ReqJoinMatchTeam(_teamSerialize, _inviterUid, false, _isAutoReject));
    }


    /// <summary>
    /// 接收 同意邀请加入队伍  回调
    /// </summary>
    /// <param name="_errorCode"></param>
    public void receiveJoinMatchTeamMsgCallBack(EWCGErrorType _errorCode)
    {
        if (EWCGErrorType.NONE != _errorCode)
        {
            showError(_errorCode);
        }
    }

    /// <summary>
    /// 自动 请求 队伍信息(加入队伍后 请求)
    /// </summary>
    public void sendReqMatchTeamInfo()
    {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_002_MatchOp.make_014_ReqQueryMatchTeamInfo());
    }

    /// <summary>
    /// 接收 自己所在队伍信息
    /// </summary>
    public void receiveMatchTeamInfoMsg(long _teamId, int _maxPlayerNum, List<ZALSALIO_MatchTeamMember> _members, long _ownerId)
    {
        // Team state is stored before any UI is built, so the node queued by _joinTeam reads the
        // current members.
        WCGSingleton<WCGTeamMemberMgr>.instance.refreshTeamMemberList(_teamId, _maxPlayerNum, _members, _ownerId);
        
        // If a replay battle is loaded but not started, joining waits for the battle to end:
        // _joinTeam is registered as the quit delegate and then QuitBattle is called. In every
        // other case the player joins at once.
        if(null != _AWCGGStageBattle.instance && !_AWCGGStageBattle.instance.BattleMgr.isBattleStart && _AWCGGStageBattle.instance is WCGGStageBattleReplay)
        {
            _AWCGGStageBattle.instance.regQuitDelegate( delegate() {
                _joinTeam();
            });
            _AWCGGStageBattle.instance.QuitBattle();
        }
        else
        {
            _joinTeam();
        }
    }

    private void _joinTeam()
    {
        // 加入车队逻辑
        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueTeamMemberNode());
        // Voice is created together with queuing the team UI node.
        WCGSingleton<WCGTeamMemberVoiceMgr>.instance.createVoice();
    }
    /// <summary>
    /// 发送 - 开始匹配
    /// </summary>
    public void sendTeamStartMatch()
    {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_002_MatchOp.make_018_ReqTeamStartMatch(WCGSingleton<WCGTeamMemberMgr>.instance.TeamID));
    }

    /// <summary>
    /// 回调 - 开始匹配
    /// </summary>
    /// <param name="_errorCode"></param>
    public void receiveSendTeamStartMatchCallBack(EWCGErrorType _errorCode)
    {
        if (EWCGErrorType.NONE != _errorCode)
        {
            showError(_errorCode);
        }else if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneMatch>.instance.isEntered)
        {
            // After a successful start while the match scene is entered, passing true hides the
            // leader's start button.
            WCGGGUIWndTeamMember.instance.chgStartState(true);
        }
    }

    /// <summary>
    /// 收到 - 取消匹配 通知
    /// </summary>
    /// <param name="_matchPlayerNum"></param>
    /// <param name="_uid"></param>
    /// <param name="_name"></param>
    public void receiveCanceledSearchingMsg(int _matchPlayerNum, long _uid, string _name)
    {
        // A cancel quits the match and lineup scenes if they are entered. While the team scene is
        // entered, passing false restores the leader's start button. The parameters are not used.
        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneMatch>.instance.isEntered)
        {
             _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneMatch>.instance.quitScene();
        }


        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLineupInfo>.instance.isEntered)
        {
             _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLineupInfo>.instance.quitScene();
        }

        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTeamMember>.instance.isEntered)
        {         
            WCGGGUIWndTeamMember.instance.chgStartState(false);
        }
    }
    #endregion

    #region 小队成员 准备状态

    /// <summary>
    /// 发送 - 准备
    /// </summary>
    public void sendTeamIsReady(bool _isReady)
    {
        // The team window calls this with true each time it is shown.
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_002_MatchOp.make_017_ReqSetTeamReady(WCGSingleton<WCGTeamMemberMgr>.instance.TeamID, _isReady));
    }

    /// <summary>
    /// 收到 - 准备回调
    /// </summary>
    /// <param name="_errorCode"></param>
    public void receiveSendTeamIsReadyCallBack(EWCGErrorType _errorCode)
    {

        if (EWCGErrorType.NONE != _errorCode)
        {
            showError(_errorCode);
        }
    }

    /// <summary>
    /// 收到 - 设置 队员准备 状态
    /// </summary>
    /// <param name="_uid"></param>
    /// <param name="_isReady"></param>
    public void receiveTeamMemberSetReady(long _uid, bool _isReady)
    {
        WCGSingleton<WCGTeamMemberMgr>.instance.refreshTeamMemberReadyState(_uid, _isReady);
    }
    #endregion

    #region 小队成员 踢人
    /// <summary>
    /// 发送 - 『小队队长』踢『小队成员』
    /// </summary>
    /// <param name="_kickMemberId"></param>
    public void sendTeamKickMemberMsg(long _kickMemberId)
    {
        // Carries both the current team ID and the ID of the member to remove.
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_002_MatchOp.make_019_RetTeamKickMember(WCGSingleton<WCGTeamMemberMgr>.instance.TeamID, _kickMemberId));
    }

    public void receiveSendTeamKickMemberCallBack(EWCGErrorType _errorCode)
    {
        if (EWCGErrorType.NONE != _errorCode)
        {
            showError(_errorCode);
        }
    }
    #endregion

    #region 错误码处理
    private void showError(EWCGErrorType _errorCode)
    {
        // Every reply error in this class is routed here and shown in the centre tips window.
        WCGGGUIWndCenterTips.instance.showErrorInfo(_errorCode);
    }
    #endregion

    #region 语音处理
    public void receiveMatchInviteMsg(long _uid, Common_VoiceSetting _voiceSetting)
    {
        // This overload only stores a member's voice setting in the team manager, which raises the
        // voice change event the team window listens to.
        WCGSingleton<WCGTeamMemberMgr>.instance.refreshTeamMemberVoiceState(_uid, _voiceSetting);
    }
    #endregion
}
