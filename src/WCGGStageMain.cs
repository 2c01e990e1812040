/*
 * Drives the main game stage, from entry to UI restored by player state. Each entry closes the
 * camera fog. On the first entry it shows a loading-mist overlay, loads the main TD scene and then
 * finishes init; on later entries it finishes init at once. Finishing init plays background music,
 * marks the stage inited and fires the enter-over callback, which quitting clears.
 * enterStageByPlayerState chains a refresh after init that reads the player's client and team
 * state machines and opens the matching UI or sends the matching server query.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;

public class WCGGStageMain : _ATWCGBasicGameStage
{
    protected WCGGStageMain() { }
    /// <summary>
    /// Created eagerly; the getter's null check only recreates the instance if this field is ever
    /// cleared.
    /// </summary>
    private static WCGGStageMain _g_instance = new WCGGStageMain();
    public static WCGGStageMain instance { get { if (_g_instance == null) { _g_instance = new WCGGStageMain(); } return _g_instance; } }


    public override EWCGUIStageType stageType { get { return EWCGUIStageType.MAIN; } }

    public override bool needCheckTutorial { get { return true; } }

    public override bool canShowGetItemNotice { get { return true; } }
    private Action _m_dEnterOverDelegate = null;
    public Action enterOverDelegate
    {
        get { return _m_dEnterOverDelegate; }
        set { _m_dEnterOverDelegate = value; }
    }
    
    protected override void _onEnterStage()
    {
        WCGSingleton<WCGGame>.instance.mainCamera.closeFog();

        // The mist overlay and scene load run only while the main TD scene reports not entered;
        // otherwise init completes right away.
        if (_ATWCGBasicTDScene<WCGGTDSceneMain>.instance.isEntered == false)
        {//第一次程序启动时才执行的流程
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLoadingMist>.instance.enterScene();
            // The scene load starts from the mist overlay's init callback, so it always begins
            // after the overlay is ready.
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLoadingMist>.instance.regInitDelegate(_onEnterMainScene);
        }
        else _onStageInitStepDone();
    }
    void _onEnterMainScene()
    {
        // Scene index comes from common config; _onTDSceneLoaded removes the mist and finishes
        // init once loading ends.
        _ATWCGBasicTDScene<WCGGTDSceneMain>.instance.enterScene(WCGGameCommonInfo.instance.obj.mainSceneIndex, _onTDSceneLoaded);
        WCGFpsAndPingMgr.instance.tick();
        // The guest-bind check runs from a mono task two seconds later instead of inline.
        GarvaFen.ALMonoTaskMgr.instance.addMonoTask(GarvaFen.ALCommonActionMonoTask.createCommonActionTask(()=>{ WCGSingleton<WCGSDKBindMgr>.instance.autoCheckGuestBind(); }), 2.0f);
        
    }
    void _onTDSceneLoaded()
    {
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLoadingMist>.instance.quitScene();

        _onStageInitStepDone();
    }
    protected override void _onQuitStage()
    {
        // Dropping the callback keeps a later entry from firing a handler that was registered for
        // an earlier one.
        _m_dEnterOverDelegate = null;
    }

    protected void _onStageInitStepDone()
    {
        WCGPlayAudioMgr.instance.playBackgroundMusic(10001);

        setStageInited();
        // setStageInited runs before the callback, so the handler already sees an inited stage.
        if (null != _m_dEnterOverDelegate) _m_dEnterOverDelegate();
    }

    #region 主界面个性操作
    public void RequestBattleState()
    {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_002_MatchOp.make_004_ReqBattleState());
    }


    private void _refreshStageByUserState()
    {
        // Client state takes priority over team state: CONFIRMING, CHECK_READY and SEARCHING are
        // checked before MATCHING_TEAM, and any other combination just rolls back every disabled
        // UI queue node.
        EWCGUserTeamState _teamState = WCGSingleton<WCGPlayerMgr>.instance.playerInfo.playerTeamStateMachine.curState.state;
        EWCGUserClientState _playState = WCGSingleton<WCGPlayerMgr>.instance.playerInfo.playerStateMachine.curState.state;
        //先找玩家状态进行刷新
        if(_playState == EWCGUserClientState.CONFIRMING) {
            //向GS请求确认类型
            WCGGSClientListener.sendMsgByLog(WCGGSWriter_003_PlayerOp.make_021_ReqQueryConfirmType());
        } else if(EWCGUserClientState.CHECK_READY == _playState) { //检查准备状态,

            WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIAddQueueCheckReadyNode());
            WCGSingleton<LANRARIACheckReadyMgr>.instance.queryCheckState();
        } else if(EWCGUserClientState.SEARCHING == _playState) { //搜索战局状态
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneMatch>.instance.enterScene(EWCGSceneQualifyingViewType.MATCHING);

            WCGSingleton<LANRARIACheckReadyMgr>.instance.querySearchState();
            WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackAllDisableNode();
        } else if(EWCGUserTeamState.MATCHING_TEAM == _teamState) { //匹配组队状态
            // If the local player's UID is already in the team member list, open the team window
            // and voice; otherwise ask the server for team info first.
            if (null != WCGSingleton<WCGTeamMemberMgr>.instance.getTeamMemberInfoByUID(WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID)) {
                WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueTeamMemberNode());
                WCGSingleton<WCGTeamMemberVoiceMgr>.instance.createVoice();
            } else { WCGSingleton<WCGTeamMemberProtocol>.instance.sendReqMatchTeamInfo(); }
        } else WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackAllDisableNode();
    }

    public void enterStageByPlayerState()
    {
        enterStage();
        // The refresh is tied to the stage's init, so state-driven UI is rebuilt only after the
        // main scene is ready.
        this.regInitDelegate(_refreshStageByUserState);
    }

    public bool judgeViewEnterEnable(EWCGUIViewType _wndType)
    {
        bool _b = true;

        // Any client state other than IDLE blocks the view and shows a tip; its text is the state
        // name prefixed with "#*", translated, then inserted into the "#*in_the_state" text.
        if (WCGSingleton<WCGPlayerMgr>.instance.playerInfo.playerStateMachine.curState.state != EWCGUserClientState.IDLE)
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*in_the_state", WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*"+ WCGSingleton<WCGPlayerMgr>.instance.playerInfo.playerStateMachine.curState.state)));
            _b = false;
        }

        return _b;
    }
    #endregion
}
