/*
 * Handles server replies for normal operations: the battle record list, replay of one stored
 * battle record, and the player info reply. The replay handler rebuilds the room from the record's
 * first packet, then chains battle preparation, an empty scene and a replay stage through init
 * delegates. It picks a plain or a reconnect replay by the static g_ReconnectDatas. The player
 * info reply stores the player's data and then starts many managers' inits and requests.
 */
using UnityEngine;
using PelneVia;

// 正常战斗记录回复
public class WCGGSSubDealer_003_001_RetNormalBattleRecords
    : WCGSubDealer<ZALSALIO.p003_NormalOp.ZALSALIO_003_001_RetNormalBattleRecords>
{
    protected override void _dealProtocolByLog(
        _IALProtocolDealer _dealer
        , ZALSALIO.p003_NormalOp.ZALSALIO_003_001_RetNormalBattleRecords _msg
        )
    {
        // Stores the record list first, then passes false to the record window's
        // chgRecordWndReqSHow.
        WCGSingleton<WCGBattleRecordMgr>.instance.record(_msg);
        WCGGGUIWndBattleRecord.instance.chgRecordWndReqSHow(false);
    }
}

// 正常战斗记录详细信息返回
public class WCGGSSubDealer_003_002_RetNormalBattleRecordDetail
    : WCGSubDealer<ZALSALIO.p003_NormalOp.ZALSALIO_003_002_RetNormalBattleRecordDetail>
{
    /// <summary>
    /// Reconnect data for the next replay. While non-null, the replay takes the reconnect path; the
    /// handler sets it back to null once it is handed to the stage, so later replays take the plain
    /// path.
    /// </summary>
    public static byte[] g_ReconnectDatas = null;

    protected override void _dealProtocolByLog(
        _IALProtocolDealer _dealer
        , ZALSALIO.p003_NormalOp.ZALSALIO_003_002_RetNormalBattleRecordDetail _msg
        )
    {
        // Handled only while the record-request overlay is open; a reply arriving after it closed
        // is ignored.
        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneReqBattleRocord>.instance.isEntered)
        {
            // The request overlay is rolled back before the error check, so it closes whether the
            // replay loads or the error box is shown.
            WCGSingleton<WCGGUIQueueMgr>.instance.ForceDoUIRollBackByEscByType(typeof(WCGGGUIAddQueueReqBattleRecord));

            // Any positive error code ends handling with a one-button message; zero or a negative
            // code proceeds.
            if (_msg.getErrCode() > 0)
            {
                WCGPMesMgr.instance.showOneBtnMes("Failed to get replay data！", "Confirm");
                return;
            }

            WCGBattleRecorder _br = new WCGBattleRecorder();
            // The record string is parsed into a packet list: index 0 holds the room info and the
            // rest are battle protocol messages.
            _br.fromString(_msg.getSRecord());

            ZALSALIO.p002_MatchOp.ZALSALIO_002_010_RetNormalRoomInfo _initNormalRoomInfo = new ZALSALIO.p002_MatchOp.ZALSALIO_002_010_RetNormalRoomInfo();
            // Packet 0 rebuilds the normal-room info used by both the preparation data and the
            // replay stage.
            _initNormalRoomInfo.readPackage(_br.getOpts()[0]);

            WCGSingleton<WCGGGUIAddSceneBattlePreparation>.instance.setMatchCampData(_initNormalRoomInfo);
            // isReconnection is set before enterScene.
            WCGSingleton<WCGGGUIAddSceneBattlePreparation>.instance.isReconnection = true;   
            WCGSingleton<WCGGGUIAddSceneBattlePreparation>.instance.enterScene();

            // The nested init delegates give the order: preparation scene initialised, then the
            // empty scene, then the replay stage.
            WCGSingleton<WCGGGUIAddSceneBattlePreparation>.instance.regInitDelegate(
                () =>
                {
                    _ATWCGBasicUIScene<WCGGUISceneEmpty>.instance.enterScene();
                    _ATWCGBasicUIScene<WCGGUISceneEmpty>.instance.regInitDelegate(
                        () =>
                        {
                            // Read when the empty scene finishes init, not when the reply arrives,
                            // so the value at that moment decides the path.
                            if (WCGGSSubDealer_003_002_RetNormalBattleRecordDetail.g_ReconnectDatas == null)
                            {
                                WCGGStageBattleReplay _g = WCGGStageBattleReplay.enterReplayStage(
                                    _msg.getRecordId()
                                    , _initNormalRoomInfo
                                    , 1f
                                    , EWCGReplayType.RECORD);
                                _g.regInitDelegate(delegate
                                {
                                    if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLoadingMist>.instance.isEntered)
                                    {
                                        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLoadingMist>.instance.quitScene();
                                    }
                                    // Starts at 1 to skip the room-info packet already used. Each
                                    // later packet goes to the replay dispatcher in record order
                                    // once the stage has initialised.
                                    for (int _i = 1; _i < _br.getOpts().Count; ++_i)
                                    {
                                        WCGSingleton<WCGReplayDispather>.instance.DealProtocol(WCGGSClientListener.instance, _br.getOpts()[_i]);
                                    }

                                    // The replay scene's back action quits this stage.
                                    _ATWCGBasicUIScene<WCGGUISceneReplay>.instance.regBackAction(delegate { _g.QuitBattle(); });
                                });
                            }
                            else
                            {
                                WCGGStageBattleReconectReply _g = WCGGStageBattleReconectReply.enterReplayStage(
                                    _msg.getRecordId()
                                    , _initNormalRoomInfo
                                    , WCGGSSubDealer_003_002_RetNormalBattleRecordDetail.g_ReconnectDatas
                                    , 1f);
                                // Cleared right after the stage receives it, so one reconnect
                                // payload serves one replay.
                                WCGGSSubDealer_003_002_RetNormalBattleRecordDetail.g_ReconnectDatas = null;
                                // Snapshot of battleSerialize taken before the stage's init
                                // delegate runs.
                                int _oldbattleSerialize = _g.BattleMgr.battleSerialize;
                                _g.regInitDelegate(delegate
                                {
                                    if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLoadingMist>.instance.isEntered)
                                    {
                                        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLoadingMist>.instance.quitScene();
                                    }

                                    // Only when battleSerialize is still the snapshot value does
                                    // the handler set the begin-battle info and start the battle;
                                    // a changed value skips both steps.
                                    if (_oldbattleSerialize == _g.BattleMgr.battleSerialize)
                                    {
                                        _g.reconnectReplayBeginBattleInfo();
                                        _g.startBattle();
                                    }

                                    for (int _i = 1; _i < _br.getOpts().Count; ++_i)
                                    {
                                        WCGSingleton<WCGReplayDispather>.instance.DealProtocol(WCGGSClientListener.instance, _br.getOpts()[_i]);
                                    }

                                    // Unlike the plain path, this path closes the preparation
                                    // scene after the packets are replayed.
                                    if (WCGSingleton<WCGGGUIAddSceneBattlePreparation>.instance.isEntered)
                                    {
                                        WCGSingleton<WCGGGUIAddSceneBattlePreparation>.instance.quitScene();
                                    }

                                    _ATWCGBasicUIScene<WCGGUISceneReplay>.instance.regBackAction(delegate { _g.QuitBattle(); });
                                });


                            }
                        });
                });
        }
    }
}

// 玩家详细信息回复
public class WCGGSSubDealer_003_003_RetPlayerInfo
    : WCGSubDealer<ZALSALIO.p003_NormalOp.ZALSALIO_003_003_RetPlayerInfo>
{
    protected override void _dealProtocolByLog(
        _IALProtocolDealer _dealer
        , ZALSALIO.p003_NormalOp.ZALSALIO_003_003_RetPlayerInfo _msg
        )
    {
        Debug.Log("登录 获取玩家信息成功 成功！");
        // Player data and currencies are stored before the long run of inits and requests below.
        WCGSingleton<WCGPlayerMgr>.instance.playerInfo.setData(_msg);
        WCGSingleton<WCGPlayerResourceMgr>.instance.setData(_msg.getCurrencys());
        // Asks the main stage to request the battle state.
        WCGGStageMain.instance.RequestBattleState();

		WCGSingleton<WCGLoadingTipMgr>.instance.init();	

        WCGSingleton<WCGUnlockFuncMgr>.instance.init();

        WCGSingleton<WCGCardInfoMgr>.instance.reqCardInfoList();
		WCGSingleton<WCGFriendMgr>.instance.reqFriendList();
		WCGSingleton<WCGFriendMgr>.instance.reqAppList();
		WCGSingleton<WCGFriendMgr>.instance.reqRecommandList();


		// As with activities and the recharge shop, the task manager is initialised before its
		// requests are sent.
		WCGSingleton<WCGTaskMgr>.instance.init();
		WCGSingleton<WCGTaskMgr>.instance.reqTaskList();
		WCGSingleton<WCGTaskMgr>.instance.reqTaskActiveBoxInfo();

		WCGSingleton<WCGActivityMgr>.instance.init();
		WCGSingleton<WCGActivityMgr>.instance.reqActivityData();

        WCGSingleton<WCGAchieveMgr>.instance.ReqAchieveData();

        WCGSingleton<WCGEquitableArenaMgr>.instance.reqEquitableArenaInfo();

        WCGSingleton<WCGGuildMgr>.instance.reqPlayerGuildInfo();

        // Sends the user state request built by the basic-op writer.
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_001_BasicOp.make_005_ReqUserState());

        WCGSingleton<WCGBattleCommunicationMgr>.instance.init();
        WCGSingleton<WCGBattleCommunicationMgr>.instance.reqBattleQuickMessageList();


        LANRARIADailyShopMgr.instance.sendReqShopInfo();
        LANRARIASilverShopMgr.instance.sendReqShopInfo();
        LANRARIAGuildShopMgr.instance.sendReqShopInfo();
        LANRARIAGiftShopMgr.instance.sendReqShopInfo();
        LANRARIASummonShopMgr.instance.sendReqShopInfo();

        WCGSingleton<WCGBagMgr>.instance.reqItemList();

        WCGSingleton<LANRARIARechargeShopMgr>.instance.init();
        WCGSingleton<LANRARIARechargeShopMgr>.instance.reqRechargeShopGoodsLimit();
        WCGSingleton<LANRARIARechargeCDMgr>.instance.init();

        WCGSingleton<WCGPVEInfoMgr>.instance.reqPVELevelList();
        WCGSingleton<WCGPVEInfoMgr>.instance.reqChapterRewardTakenList();

        WCGSingleton<WCGPlayerRecordMgr>.instance.reqPlayerSeasonRankData();
        WCGSingleton<WCGPlayerRecordMgr>.instance.reqPlayerRecordData();
        WCGSingleton<WCGPlayerRecordMgr>.instance.reqCasualRecordData();

        WCGSingleton<LANRARIARechargeShopMgr>.instance.reqQueryUnRechargedOrder();

        // Sends the growth info request built by the grow-up writer.
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_020_GrowUpOp.make_001_ReqGrowthInfo());

		WCGSingleton<WCGSDKAPILocalPushMgr>.instance.Init();

        WCGSingleton<WCGIconBgkMgr>.instance.reqUnlockedIconBgks();

        // The client version from the reply is handed to WCGGameResCore.
        WCGGameResCore.instance.setNewClientVersion(_msg.getClientVersion());

        WCGSingleton<WCGCardSkinMgr>.instance.Init();

        WCGSingleton<WCGPVEInfoMgr>.instance.init();

        // Starts the chat connection request.
        LANRARIAChatInfo.instance.reqConnect();

        WCGSingleton<WCGVoiceInputOpMgr>.instance.init();//初始化语音
    }
}
