/*
 * Handles match-related server replies: start and cancel matching, client action and team state
 * changes, team setup, invite, lineup, ready and kick results, and room info that starts loading a
 * battle. Most team replies cast their error code to EWCGErrorType and forward it to
 * WCGTeamMemberProtocol. State replies update WCGPlayerMgr and, only if it accepts the change,
 * call enterGameByState. That call is skipped while a battle stage is current or the game is not
 * initialised. Room info moves the state machine into a battle loading state, then enters an empty
 * scene, the battle or audience stage, marks loading done and asks to enter battle 0.5 seconds
 * later.
 */
using PelneVia;
using ZALSALIO.p002_MatchOp;
using ZALSALIO;


//////////////////////////////////////////////////////////////////////////
public class WCGGSSubDealer_002_001_ReqStartNormalMatchResult : WCGSubDealer<ZALSALIO_002_001_ReqStartNormalMatchResult>
{
    public WCGGSSubDealer_002_001_ReqStartNormalMatchResult()
    {
    }

    /// <summary>
    /// A nonzero error shows a centre tip; zero enters the match addition scene in its MATCHING
    /// view.
    /// </summary>
    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_002_001_ReqStartNormalMatchResult _msg)
    {
        // The key is built from the enum cast, so it ends with the error's enum name, or with the
        // plain number when the code is not defined in EWCGErrorType.
        if (_msg.getErrorCode() != 0)
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*ErrorType_" + (EWCGErrorType)_msg.getErrorCode()));
        else
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneMatch>.instance.enterScene(EWCGSceneQualifyingViewType.MATCHING);
    }
}

//////////////////////////////////////////////////////////////////////////
class WCGGSSubDealer_002_002_NormalMatchingResult : WCGSubDealer<ZALSALIO_002_002_NormalMatchingResult>
{
    public WCGGSSubDealer_002_002_NormalMatchingResult()
    {
    }

    /// <summary>
    /// Both outcomes end in quiteDeal: with an error, cleanup waits until the user presses the
    /// confirm button of the message box; without one, it runs at once.
    /// </summary>
    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_002_002_NormalMatchingResult _msg)
    {
        if (_msg.getErrCode() != 0)
        {
            WCGPMesMgr.instance.showOneBtnMes(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*ErrorType_" + (EWCGErrorType)_msg.getErrCode()), WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*comfirm"),
            delegate ()
            {
                quiteDeal();
            });
            return;
        }
        quiteDeal();
    }

    /// <summary>
    /// Rolls back the quick chat node and all disabled nodes in the GUI queue, then quits the match
    /// and lineup info scenes, each only if it is currently entered.
    /// </summary>
    public void quiteDeal()
    {
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEscByType(typeof(WCGGUIWndQueueQuickChatQuickMsgNode));
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackAllDisableNode();

        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneMatch>.instance.isEntered)
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneMatch>.instance.quitScene();

        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLineupInfo>.instance.isEntered)
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLineupInfo>.instance.quitScene();
    }
}
//////////////////////////////////////////////////////////////////////////

public class WCGGSSubDealer_002_003_ReqCancelNormalMatchResult : WCGSubDealer<ZALSALIO_002_003_ReqCancelNormalMatchResult>
{
    public WCGGSSubDealer_002_003_ReqCancelNormalMatchResult()
    {
    }

    /// <summary>
    /// The error tip is shown only for a nonzero code, but the continue button scale is reset to 1
    /// whenever the equitable arena scene is entered, error or not.
    /// </summary>
    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_002_003_ReqCancelNormalMatchResult _msg)
    {
        if (_msg.getErrorCode() != 0)
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*ErrorType_" + (EWCGErrorType)_msg.getErrorCode()));
        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneEquitableArena>.instance.isEntered)
            WCGGGUIWndEquitableArena.instance.setContineBtnScale(1f);
    }
}

///////////////////////////////////////////////////////////////////////////
/// 客户端状态设置
public class WCGGSSubDealer_002_004_RetBattleState : WCGSubDealer<ZALSALIO_002_004_RetActionState>
{
    public WCGGSSubDealer_002_004_RetBattleState()
    {
    }

    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_002_004_RetActionState _msg)
    {
        // CHECK_READY sends the quit-tutorial message and then continues through the normal state
        // update below.
        EWCGUserState state = (EWCGUserState)_msg.getActionState();

        if (state == EWCGUserState.CHECK_READY)
        {
            WinMsg.SendMsg(WinMsgType.QUIT_CURRENT_TUTORIAL);
        }

        // PVE never updates the player state. It returns after scheduling a next-frame check that
        // asks to leave the PVE level only if no battle stage exists by then.
        if (state == EWCGUserState.PVE)
        {
            GarvaFen.ALMonoTaskMgr.instance.addNextFrameTask(GarvaFen.ALCommonActionMonoTask.createCommonActionTask(delegate ()
            {
                if (_AWCGGStageBattle.instance == null)
                    WCGSingleton<WCGPVEInfoMgr>.instance.reqLeavePVELevel();
            }));
            return;
        }

        // A rejected state change, judged with the message's state time, ends handling; an
        // accepted one defers the game-state check by one frame.
        if (!WCGSingleton<WCGPlayerMgr>.instance.setPlayerState(state, _msg.getStateTime()))
            return;

        GarvaFen.ALMonoTaskMgr.instance.addNextFrameTask(GarvaFen.ALCommonActionMonoTask.createCommonActionTask(_delayCheckGameState));
    }

    /// <summary>
    /// Leaves the scene alone while the current stage is a basic game stage of type BATTLE or the
    /// game is not initialised; otherwise enterGameByState moves the client to match the new state.
    /// </summary>
    protected void _delayCheckGameState()
    {
        if (GarvaFen.ALGameStageCore.instance.curGameStage is _ATWCGBasicGameStage && ((_ATWCGBasicGameStage)GarvaFen.ALGameStageCore.instance.curGameStage).stageType == EWCGUIStageType.BATTLE)
            return;

        if (!WCGSingleton<WCGGame>.instance.isInited)
            return;

        WCGSingleton<WCGGame>.instance.enterGameByState();
    }
}

///////////////////////////////////////////////////////////////////////////
public class WCGGSSubDealer_002_005_RetTeamState : WCGSubDealer<ZALSALIO_002_005_RetTeamState>
{
    public WCGGSSubDealer_002_005_RetTeamState()
    {
    }

    /// <summary>
    /// Applies the same gating as the action-state dealer to the team state, but the stage and init
    /// checks run immediately instead of on the next frame.
    /// </summary>
    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_002_005_RetTeamState _msg)
    {
        EWCGUserTeamState state = (EWCGUserTeamState)_msg.getTeamState();
        if (!WCGSingleton<WCGPlayerMgr>.instance.setPlayerTeamState(state, _msg.getStateTime()))
            return;

        if (GarvaFen.ALGameStageCore.instance.curGameStage is _ATWCGBasicGameStage && ((_ATWCGBasicGameStage)GarvaFen.ALGameStageCore.instance.curGameStage).stageType == EWCGUIStageType.BATTLE)
            return;

        if (!WCGSingleton<WCGGame>.instance.isInited)
            return;

        WCGSingleton<WCGGame>.instance.enterGameByState();
    }
}

///////////////////////////////////////////////////////////////////////////


public class WCGGSSubDealer_002_006_RetConfirmMatchReady : WCGSubDealer<ZALSALIO_002_006_RetConfirmMatchReady>
{
    public WCGGSSubDealer_002_006_RetConfirmMatchReady()
    {
    }

    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_002_006_RetConfirmMatchReady _msg)
    {
        // A nonzero code is shown as a raw number with fixed, untranslated button text; zero does
        // nothing.
        if (_msg.getErrorCode() != 0)
            WCGPMesMgr.instance.showOneBtnMes("Error：" + _msg.getErrorCode(), "Confirm", null);
    }
}
///////////////////////////////////////////////////////////////////////////
public class WCGGSSubDealer_002_007_RetSetupMatchTeam : WCGSubDealer<ZALSALIO_002_007_RetSetupMatchTeam>
{
    public WCGGSSubDealer_002_007_RetSetupMatchTeam()
    {
    }

    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_002_007_RetSetupMatchTeam _msg)
    {
        // The team protocol singleton owns the team logic; this dealer only casts and forwards the
        // create-team error.
        WCGSingleton<WCGTeamMemberProtocol>.instance.receiveCreateTeamMsg((EWCGErrorType)_msg.getErrorCode());
    }
}

public class WCGGSSubDealer_002_008_RetInvitePlayer : WCGSubDealer<ZALSALIO_002_008_RetInvitePlayer>
{
    public WCGGSSubDealer_002_008_RetInvitePlayer()
    {
    }

    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_002_008_RetInvitePlayer _msg)
    {
        // The invited player's uid travels with the error so the callback can tell which
        // invitation the result belongs to.
        WCGSingleton<WCGTeamMemberProtocol>.instance.receiveSendInvitePlayerMsgCallBack((EWCGErrorType)_msg.getErrorCode(), _msg.getInvitedUid());
    }
}

public class WCGGSSubDealer_002_009_OnMatchInvite : WCGSubDealer<ZALSALIO_002_009_OnMatchInvite>
{
    public WCGGSSubDealer_002_009_OnMatchInvite()
    {
    }

    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_002_009_OnMatchInvite _msg)
    {
        // Forwards the serialized team, the inviter's uid and name, and the team's player count to
        // the team protocol.
        WCGSingleton<WCGTeamMemberProtocol>.instance.receiveMatchInviteMsg(_msg.getTeamSerialize(), _msg.getInviterUID(), _msg.getInviterName(), _msg.getTeamPlayerNum());
    }
}

/////////////////////////////////////////////////////////////////////////////
/// 老的匹配协议
public class WCGGSSubDealer_002_010_RetNormalRoomInfo : WCGSubDealer<ZALSALIO_002_010_RetNormalRoomInfo>
{
    public WCGGSSubDealer_002_010_RetNormalRoomInfo()
    {
    }

    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_002_010_RetNormalRoomInfo _msg)
    {
        // The loading state is created from the current client state with 0 and must be accepted
        // by the state machine; if the change is refused the room info is ignored. When initState
        // calls back, realSate picks spectator or player loading, and any other value does
        // nothing.
        WCGPlayerBattleLoadingState loadingState = new WCGPlayerBattleLoadingState(WCGSingleton<WCGPlayerMgr>.instance.playerInfo.playerStateMachine.curState.state, 0);
        if (!WCGSingleton<WCGPlayerMgr>.instance.playerInfo.playerStateMachine.tryChgToState(loadingState))
            return;

        loadingState.initState(_msg, delegate ()
        {
            if (loadingState.realSate == EWCGUserClientState.OB_STATE)
            {
                _ATWCGBasicUIScene<WCGGUISceneEmpty>.instance.enterScene();
                _ATWCGBasicUIScene<WCGGUISceneEmpty>.instance.regInitDelegate(delegate ()
                {
                    // The spectator stage is built from the same room message, and its init
                    // delegate finishes the load.
                    WCGGStageBattleAudience battleStage = WCGGStageBattleAudience.enterReplayStage(_msg);
                    battleStage.regInitDelegate(delegate()
                    {
                        WCGPlayerBattleLoadingState tmpState = null;
                        // By the time the stage is ready, the state machine may have left the
                        // loading state; then loading is not marked done and no enter-battle
                        // request is sent, though the stage stays entered.
                        if (WCGSingleton<WCGPlayerMgr>.instance.playerInfo.playerStateMachine.curState is WCGPlayerBattleLoadingState)
                            tmpState = (WCGPlayerBattleLoadingState)WCGSingleton<WCGPlayerMgr>.instance.playerInfo.playerStateMachine.curState;
                        else
                            return;
                        tmpState.setLoadingDone();
                        // The enter-battle request goes to the game server as a mono task delayed
                        // by 0.5 seconds after loading is marked done.
                        GarvaFen.ALMonoTaskMgr.instance.addMonoTask(GarvaFen.ALCommonActionMonoTask.createCommonActionTask(delegate ()
                        {
                            WCGGSClientListener.sendMsgByLog(WCGGSWriter_010_BattleOp.make_001_ReqEnterBattle());
                        }), 0.5f);
                        // Going back from the audience scene quits the replay battle stage created
                        // above.
                        _ATWCGBasicUIScene<WCGGUISceneAudience>.instance.regBackAction(delegate ()
                        {
                            battleStage.QuitBattle();
                        });
                    });
                });
            }
            else if (loadingState.realSate == EWCGUserClientState.BATTLE)
            {
                // The battle's camps and its camp's voice room, which the battle voice joins.
                WCGSingleton<WCGGGUIAddSceneBattlePreparation>.instance.setMatchCampData(_msg);
                // createVoice runs only after setMatchCampData has stored the camps from this room
                // message.
                WCGSingleton<WCGBattleVoiceMgr>.instance.createVoice();
                _ATWCGBasicUIScene<WCGGUISceneEmpty>.instance.enterScene();
                _ATWCGBasicUIScene<WCGGUISceneEmpty>.instance.regInitDelegate(delegate ()
                {
                    // The player path repeats the spectator sequence with a normal battle stage,
                    // but registers no back action.
                    WCGGStageBattleNormal battleStage = WCGGStageBattleNormal.enterBattleStage(_msg);
                    battleStage.regInitDelegate(delegate ()
                    {
                        WCGPlayerBattleLoadingState tmpState = null;
                        if (WCGSingleton<WCGPlayerMgr>.instance.playerInfo.playerStateMachine.curState is WCGPlayerBattleLoadingState)
                            tmpState = (WCGPlayerBattleLoadingState)WCGSingleton<WCGPlayerMgr>.instance.playerInfo.playerStateMachine.curState;
                        else
                            return;
                        tmpState.setLoadingDone();
                        GarvaFen.ALMonoTaskMgr.instance.addMonoTask(GarvaFen.ALCommonActionMonoTask.createCommonActionTask(delegate ()
                        {
                            WCGGSClientListener.sendMsgByLog(WCGGSWriter_010_BattleOp.make_001_ReqEnterBattle());
                        }), 0.5f);
                    });
                });
            }
        });
    }
}

////////////////////////////////////////////////////////////////////////////////
/// 超级匹配协议
public class WCGGSSubDealer_002_011_RetJoinMatchTeam : WCGSubDealer<ZALSALIO_002_011_RetJoinMatchTeam>
{
    public WCGGSSubDealer_002_011_RetJoinMatchTeam()
    {
    }

    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_002_011_RetJoinMatchTeam _msg)
    {
        // Forwards the join-team error, cast to EWCGErrorType, to the team protocol.
        WCGSingleton<WCGTeamMemberProtocol>.instance.receiveJoinMatchTeamMsgCallBack((EWCGErrorType)_msg.getErrorCode());
    }
}


public class WCGGSSubDealer_002_012_OnMatchBegin : WCGSubDealer<ZALSALIO_002_012_OnMatchBegin>
{
    public WCGGSSubDealer_002_012_OnMatchBegin()
    {
    }

    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_002_012_OnMatchBegin _msg)
    {
        // The match-begin notice carries no fields the dealer reads; it only signals the team
        // protocol.
        WCGSingleton<WCGTeamMemberProtocol>.instance.receiveMatchBeginMsg();
    }
}

public class WCGGSSubDealer_002_013_RetLeaveMatchTeam : WCGSubDealer<ZALSALIO_002_013_RetLeaveMatchTeam>
{
    public WCGGSSubDealer_002_013_RetLeaveMatchTeam()
    {
    }

    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_002_013_RetLeaveMatchTeam _msg)
    {
        // Forwards the result of this client's own leave-team request.
        WCGSingleton<WCGTeamMemberProtocol>.instance.receiveSendLeaveTeamMsgCallBack((EWCGErrorType)_msg.getErrorCode());
    }
}

public class WCGGSSubDealer_002_014_OnMatchTeamInfoUpdate : WCGSubDealer<ZALSALIO_002_014_OnMatchTeamInfoUpdate>
{
    public WCGGSSubDealer_002_014_OnMatchTeamInfoUpdate()
    {
    }

    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_002_014_OnMatchTeamInfoUpdate _msg)
    {
        // Passes the full team snapshot: team id, maximum player count, member list and owner uid.
        WCGSingleton<WCGTeamMemberProtocol>.instance.receiveMatchTeamInfoMsg(_msg.getTeamID(), _msg.getMaxPlayerNum(), _msg.getMembers(), _msg.getOwnerUid());
    }
}

public class WCGGSSubDealer_002_015_OnLeaveMatchTeam : WCGSubDealer<ZALSALIO_002_015_OnLeaveMatchTeam>
{
    public WCGGSSubDealer_002_015_OnLeaveMatchTeam()
    {
    }

    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_002_015_OnLeaveMatchTeam _msg)
    {
        // Unlike the leave-team reply, this notice reaches the team protocol without an error
        // code.
        WCGSingleton<WCGTeamMemberProtocol>.instance.receiveLeaveTeamMsg();
    }
}

public class WCGGSSubDealer_002_016_RetSetTeamLineup : WCGSubDealer<ZALSALIO_002_016_RetSetTeamLineup>
{
    public WCGGSSubDealer_002_016_RetSetTeamLineup()
    {
    }

    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_002_016_RetSetTeamLineup _msg)
    {
        // Forwards the set-lineup error code.
        WCGSingleton<WCGTeamMemberProtocol>.instance.receiveSetTeamLineUpMsgCallBack((EWCGErrorType)_msg.getErrorCode());
    }
}

public class WCGGSSubDealer_002_017_RetSetTeamReady : WCGSubDealer<ZALSALIO_002_017_RetSetTeamReady>
{
    public WCGGSSubDealer_002_017_RetSetTeamReady()
    {
    }

    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_002_017_RetSetTeamReady _msg)
    {
        // Forwards the ready-state error code.
        WCGSingleton<WCGTeamMemberProtocol>.instance.receiveSendTeamIsReadyCallBack((EWCGErrorType)_msg.getErrorCode());
    }
}

public class WCGGSSubDealer_002_018_RetTeamStartMatch : WCGSubDealer<ZALSALIO_002_018_RetTeamStartMatch>
{
    public WCGGSSubDealer_002_018_RetTeamStartMatch()
    {
    }

    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_002_018_RetTeamStartMatch _msg)
    {
        // Forwards the team start-match error code.
        WCGSingleton<WCGTeamMemberProtocol>.instance.receiveSendTeamStartMatchCallBack((EWCGErrorType)_msg.getErrorCode());
    }
}

public class WCGGSSubDealer_002_019_RetTeamKickMember : WCGSubDealer<ZALSALIO_002_019_RetTeamKickMember>
{
    public WCGGSSubDealer_002_019_RetTeamKickMember()
    {
    }

    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_002_019_RetTeamKickMember _msg)
    {
        // Forwards the kick-member error code.
        WCGSingleton<WCGTeamMemberProtocol>.instance.receiveSendTeamKickMemberCallBack((EWCGErrorType)_msg.getErrorCode());
    }
}
