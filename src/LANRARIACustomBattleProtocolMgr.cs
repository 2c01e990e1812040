/*
 * Relays custom-room traffic between the UI and the game server: each send* method builds one
 * request with WCGGSWriter_008_CustomGameOp and sends it through WCGGSClientListener.sendMsgByLog.
 * The server's answer comes back through the matching ret* handler, and server-pushed changes come
 * through the on* handlers. Room, member, invite and slot state lives in the
 * WCGCustomBattleTeamMemberMgr singleton, and every handler here reads or updates it there. After
 * a successful room query, voice is handed to LANRARIACustomBattleVoiceMgr. The only state kept in
 * this class is one flag that allows a single open invite dialog at a time.
 */
using System.Collections.Generic;
using ZALSALIO.p008_CustomGameOpt;

/// <summary>
/// Sends custom-room requests to the game server and handles the server's replies and notices,
/// passing room state on to WCGCustomBattleTeamMemberMgr. Most ret* handlers only show an
/// error tip; success is reflected through the later on* notices.
/// </summary>
public class LANRARIACustomBattleProtocolMgr : WCGSingleton<LANRARIACustomBattleProtocolMgr> {
    /// <summary>
    /// True while an invite dialog from onCustomGameInvited is on screen. Either dialog button
    /// resets it, and while it is set, further invites are rejected automatically.
    /// </summary>
    private bool _m_bInviteState;

    public LANRARIACustomBattleProtocolMgr() {
        _m_bInviteState = false;
    }

    /// <summary>
    /// The send* methods only build and send a request and change no local state. The outcome shows
    /// up later in the matching ret* handler and in the on* notices.
    /// </summary>
    public void sendCreatCustomTeamMsg(long _dungeonId, EWCGCustomMatchType _matchType, int _minGrade, string _passWord, bool _isCanOb, bool _isEquite) {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_008_CustomGameOp.make_008_001_ReqSetupCustomTeam(_dungeonId, _matchType, _minGrade, _passWord, _isCanOb, _isEquite));
    }

    public void sendInviteMsg(long _uid, string _name, int _slotId) {
        // A uid goes into the pending-invite list only when retInviteIntoCustomTeam reports
        // success. onCustomTeammemberAdd clears the whole list, and receiveRejectJoinTeamMsg
        // removes one uid from it.
        if (WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.isExistSendInviteMsgUIDList(_uid)) {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*existjointeamlist"));
            return;
        }
        // This check runs after the duplicate-invite check, so a repeat invite to a full team
        // shows the duplicate tip rather than the team-full tip.
        if (WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.isTeamFull()) {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*quailfy_team_full"));
            return;
        }

        WCGGSClientListener.sendMsgByLog(WCGGSWriter_008_CustomGameOp.make_008_002_ReqInviteIntoCustomTeam(_uid, _slotId));
        // The confirmation tip is shown as soon as the request is sent, before the server answers.
        // A later failure appears as a second tip from retInviteIntoCustomTeam.
        WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*custombattlesendinvite", _name));
    }

    public void sendRejectJoinMsg(long _inviteSerialize, long _roomId, bool _isAutoReject) {
        // _isAutoReject is true when onCustomGameInvited turns an invite down without asking the
        // player, and false when the player presses refuse.
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_008_CustomGameOp.make_008_003_ReqRejectJoinCustomTeam(_inviteSerialize, _roomId, _isAutoReject));
    }

    public void sendAcceptJoinMsg(long _inviteSerialize, long _teamId) {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_008_CustomGameOp.make_008_004_ReqAcceptJoinCustomTeam(_inviteSerialize, _teamId));
    }

    public void sendLineupInfoMsg(long _teamConfigID, long _raceId, List<long> _actorList, List<long> _heroList, long _houseActorId, long _bowTowerActorId, long _teamID) {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_008_CustomGameOp.make_008_005_ReqSetCustomTeamLineUp(_teamConfigID, _raceId, _actorList, _heroList, _houseActorId, _bowTowerActorId, _teamID));
    }

    public void sendLineupInfoMsg(LANRARIABattleTeamInfo _teamSetting) {
        // Overload that sends the lineup in the form produced by _teamSetting.toData() rather than
        // as separate fields.
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_008_CustomGameOp.make_008_005_ReqSetCustomTeamLineUp(_teamSetting.toData()));
    }

    public void sendQueryRoomInfoMsg() {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_008_CustomGameOp.make_008_006_ReqQueryCustomTeamInfo());
    }

    public void sendAddRobotMsg(int _slotId) {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_008_CustomGameOp.make_008_007_ReqAddCustomTeamRobot(_slotId));
    }

    public void sendLeaveCustomBattleTeamMsg(int _slotId) {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_008_CustomGameOp.make_008_008_ReqLeaveCustomTeam(_slotId));
    }

    public void sendStartCustamBattle() {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_008_CustomGameOp.make_008_009_ReqStartCustomGame());
    }

    public void sendReadyState(bool _isReady) {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_008_CustomGameOp.make_008_010_ReqCustomTeamSetReady(_isReady));
    }

    public void sendKickMsg(int _slotId) {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_008_CustomGameOp.make_008_011_ReqKickCustomTeamMember(_slotId));
    }

    public void sendExchangeWithSlot(int _slotId) {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_008_CustomGameOp.make_008_012_ReqExchangeWithSlot(_slotId));
    }

    public void sendCancelExchangeWithSlot() {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_008_CustomGameOp.make_008_013_ReqCancelExchangeWithSlot());
    }

    public void sendAgreeExchangeWithSlot() {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_008_CustomGameOp.make_008_014_ReqAgreeWithExchang());
    }

    public void sendRejectWithSlot() {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_008_CustomGameOp.make_008_015_ReqRejectWithExchange());
    }

    public void sendChangeRobotSetting(int _slotId, long _raceId, EWCGDifficulty _type) {
        // The fourth argument is derived from _raceId: it is true when _raceId is 0 and false
        // otherwise. For example, 0 gives true and 3 gives false.
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_008_CustomGameOp.make_008_016_ReqChangeRobotSetting(_slotId, _raceId, _type, _raceId == 0 ? true : false));
    }

    public void sendChangeLineUp(bool _isEditing) {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_008_CustomGameOp.make_008_023_ReqNotifyEditStateOnCustom(_isEditing));
    }

    public void retSetupCustomTeam(EWCGErrorType _errorCode) {
        if (_errorCode != EWCGErrorType.NONE) 
            showError(_errorCode);
    }

    public void retInviteIntoCustomTeam(EWCGErrorType _errorCode, long _inviteUID) {
        if (_errorCode != EWCGErrorType.NONE) {
            showError(_errorCode);
            return;
        }

        // Recording the uid here is what lets sendInviteMsg block a second invite to the same
        // player.
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.addSendInviteMsgUID(_inviteUID);
    }

    public void retRejectJoinCustomTeam(EWCGErrorType _errorCode) {
    }

    public void retAcceptJoinCustomTeam(EWCGErrorType _errorCode) {
        if (_errorCode != EWCGErrorType.NONE)
            showError(_errorCode);
    }

    public void retSetCustomTeamLineUp(EWCGErrorType _errorCode) {
        if (_errorCode != EWCGErrorType.NONE) {
            // Unlike showError, this builds a localization key from the enum name by string
            // concatenation, so each error value needs its own "#*ErrorType_" entry. On success
            // the main scene switches to the ready view.
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*ErrorType_" + _errorCode));
        }else
            _ATWCGBasicUIScene<WCGGUISceneMain>.instance.enterScene(EWCGUIViewType.CUSTON_BATTLE_VIEWTYPE_READY);
    }

    public void retQueryCustomTeamInfo(ZALSALIO_008_006_RetQueryCustomTeamInfo _msg) {
        // The message carries a numeric error code, and here it is compared with 0 rather than
        // with EWCGErrorType.NONE.
        if (_msg.getErrorCode() != 0) {
            // When the query fails, the client sends a leave request for slot 0 and queues the
            // main queue node.
            WCGGSClientListener.sendMsgByLog(WCGGSWriter_008_CustomGameOp.make_008_008_ReqLeaveCustomTeam(0));
            WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(WCGGUIWndQueueMainNode.instance);
        }else {
            // The ready node is queued before the member manager is refreshed.
            WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueCustomBattleReadyNode());
            // The room info is stored before the voice calls below. isEnableVoice reads TeamAmount
            // and HostID from the member manager, so calling voice first would see the old room.
            WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.refreshCustomBattleRoomInfo(_msg.getRoomId(), _msg.getDungeonId(), _msg.getPassword(), _msg.getMinGrade(), _msg.getMatchType(), _msg.getIsCanOb(), _msg.getIsEquite(), _msg.getSlotList());
            // setMicroOn and setSpeakerOn are passed as method groups, so the voice-bar buttons
            // call straight into the voice manager.
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneQuickChat>.instance.refreshVoiceBar(WCGSingleton<LANRARIACustomBattleVoiceMgr>.instance.isEnableVoice(), WCGSingleton<LANRARIACustomBattleVoiceMgr>.instance.setMicroOn, WCGSingleton<LANRARIACustomBattleVoiceMgr>.instance.setSpeakerOn);
            WCGSingleton<LANRARIACustomBattleVoiceMgr>.instance.createCustomBattleTeamSuc();
        }    
    }

    public void retAddCustomTeamRobot(EWCGErrorType _errorCode) {
        if (_errorCode != EWCGErrorType.NONE) {
            showError(_errorCode);
            return;
        }
    }

    public void retLeaveCustomTeam(EWCGErrorType _errorCode) {
        if (_errorCode != EWCGErrorType.NONE)
            showError(_errorCode);
        else {
            // After a confirmed leave, disabled UI nodes are rolled back and the member manager is
            // told that the room is gone.
            WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackAllDisableNode();
            WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.roomDisbanded();
        }
    }

    public void retStartcustomGame(EWCGErrorType _errorCode) {
        if (_errorCode != EWCGErrorType.NONE)
            showError(_errorCode);
    }

    public void retCustomTeamSetReady(EWCGErrorType _errorCode) {
        if (_errorCode != EWCGErrorType.NONE)
            showError(_errorCode);
    }

    public void retKickCustomTeamMembet(EWCGErrorType _errorCode) {
        if (_errorCode != EWCGErrorType.NONE)
            showError(_errorCode);
    }

    public void retExchangeWithSlot(EWCGErrorType _errorCode)
    {
        if (_errorCode != EWCGErrorType.NONE)
            showError(_errorCode);
    }

    private void showError(EWCGErrorType _errorCode) {
        WCGGGUIWndCenterTips.instance.showErrorInfo(_errorCode);
    }

    public void retCancelExchangeWithSlot(EWCGErrorType _errorCode)
    {
        if (_errorCode != EWCGErrorType.NONE)
            showError(_errorCode);
    }

    public void retAgreeExchangeWithSlot(EWCGErrorType _errorCode)
    {
        if (_errorCode != EWCGErrorType.NONE)
            showError(_errorCode);
    }

    public void retRejectExchangeWithSlot(EWCGErrorType _errorCode)
    {
        if (_errorCode != EWCGErrorType.NONE)
            showError(_errorCode);
    }

    public void retChangeRobotSetting(EWCGErrorType _errorCode)
    {
        if (_errorCode != EWCGErrorType.NONE)
            showError(_errorCode);
    }

    public void onCustomTeammemberAdd(Common.ZALSALIO_CustomRoomSlot _slot) {
        // A null slot is ignored and leaves the pending-invite list untouched.
        if (_slot == null)
            return;

        // Any member joining clears the whole pending-invite list, not only the entry for the
        // player who joined.
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.clearSendInviteMsgUIDList();
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.addMember(_slot);
    }

    public void onCustomTeamMemberLeaved(int _slotId) {
            WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.removeMemberBySlotID(_slotId);
    }

    public void onCustomTeamMemberLineupUpdated(long _uid, Common.Common_Lineup _lineup) {
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.refreshTeamMemberLineUpInfo(_uid, _lineup);
    }

    public void onCustomTeamMemberSetReady(long _uid, bool _isReady) {
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.refreshTeamMembeReadyState(_uid, _isReady);
    }

    public void OnCustomGameReadyToStart(int _countDown) {
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.startBattleCountdownTime(_countDown);
    }

    public void onLeaveCustomTeam(int _slotId, bool _isKicked) {
        // The room is cleared whether the player left or was kicked; _slotId is not read. Only a
        // kick shows the one-button message, and its confirm button has no callback.
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.roomDisbanded();

        if (_isKicked)
            WCGPMesMgr.instance.showOneBtnMes(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*kickcustomteamtip"), WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*Confirm"), null);
    }

    public void OnCustomTeamHostChanged(long _uid) {
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.refreshTeamMemberHostState(_uid);
    }

    public void onCustomGameInvited(long _inviteSerialize, long _roomId, string _inviterName, long _dungeonId, int _teamPlayerNum) {
        // The invite is turned down with the auto flag when a dialog is already open or when a
        // battle stage instance exists. For example, a second invite that arrives while the first
        // dialog is open is rejected at once.
        if (_m_bInviteState || _AWCGGStageBattle.instance != null) {
            sendRejectJoinMsg(_inviteSerialize, _roomId, true);
            return;
        }

        // The flag is set before the dialog opens, and each button callback clears it before
        // sending its reply.
        _m_bInviteState = true;

        // The format arguments are the inviter name, the room id and the team player count, in
        // that order. The accept callback passes _roomId as the team id of sendAcceptJoinMsg.
        WCGPMesMgr.instance.showTwoBtnMes(string.Format(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*jointeamtip"), _inviterName, _roomId, _teamPlayerNum), WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*refuse"), delegate() {
            _m_bInviteState = false;
            sendRejectJoinMsg(_inviteSerialize, _roomId, false);
        }, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*agree"), delegate() {
            _m_bInviteState = false;
            sendAcceptJoinMsg(_inviteSerialize, _roomId);
        });
    }

    public void onSlotMemberExchanged(int _slotId1, int _slotId2) {
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.refreshTeamMemberSlot(_slotId1, _slotId2);
    }

    
    public void onExchangeSessionBegin(int _timeOutSec, long _srcUId, long _targetUId) {
        // The swap prompt is queued only when the local player's UID is the source or the target.
        // Other members do nothing here.
        if (_srcUId != WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID && _targetUId != WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID)
            return;
        
        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIAddQueueCustomBattleBeSwitchedPosNode(_timeOutSec, _srcUId, _targetUId));
    }

    public void onExchangeSessionEnd(EWCGCusstomGameExchangeClose _reasonType, long _srcUId, long _targetUId) {
        string addText = null;
        // Only AGREE counts as success. Every other close reason shows the failure tip.
        if (_reasonType == EWCGCusstomGameExchangeClose.AGREE)
            addText = "#*custom_exchange_slot_success";
        else
            addText = "#*custom_exchange_slot_fail";
        WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage(addText));

        // The swap node type is force-closed on every session end, including for members who never
        // had one queued.
        WCGSingleton<WCGGUIQueueMgr>.instance.forceCloseNodeByType(typeof(WCGGUIAddQueueCustomBattleBeSwitchedPosNode));
    }

    public void onRobotSettingChanged(int _slotId, long _raceId, EWCGDifficulty _type, bool _isRandomRace) {
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.refreshRobotSetting(_slotId, _raceId, _type);
    }

    public void onTeamMemberOnlineStateChg(long _uid, bool _isOnline) {
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.refreshTeamMemberOnlineState(_uid, _isOnline);
    }

    public void receiveRejectJoinTeamMsg(long _uid, string _name, bool _isAutoReject) {
        // The uid is removed from the pending list before the tip is shown, so the same player can
        // be invited again.
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.removeSendInviteMsgUID(_uid);
        if (_isAutoReject)
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*autorejectjointeam"));
        else
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*rejectjointeam"));
    }


    public void onCustomTeamMemberVoiceChg(long _uid, Common.Common_VoiceSetting _voiceSetting) {
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.refreshTeamMembeVoiceChg(_uid, _voiceSetting);
    }

    public void onCustomRoomSettingUpdated(ZALSALIO_008_045_OnCustomRoomSettingUpdated _msg) {
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.refreshRoomSettingInfo(_msg.getRoomId(), _msg.getMinGrade(), _msg.getPassword(), _msg.getDungeonId(), _msg.getIsCanOb(), _msg.getIsEquite());
    }

    public void onOtherCustomBattleEditingLineUp(long _uid, bool _isEditing) {
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.otherEditingLineUp(_uid, _isEditing);
    }

   
}
