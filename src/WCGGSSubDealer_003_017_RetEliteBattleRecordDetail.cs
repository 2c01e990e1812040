/*
 * Turns a fetched battle record into a playing replay. On success it counts a view, opens the
 * loading mist scene and, in that scene's init delegate, rebuilds the recorded protocol list,
 * reads the first entry as room info and enters a replay stage. When g_ReconnectDatas holds bytes,
 * a reconnect replay stage is built from them and the bytes are cleared. The stage's own init
 * delegate closes the mist, feeds the remaining entries through WCGReplayDispather and sets the
 * back action to quit the battle.
 */
using ZALSALIO;

/// <summary>
/// 获取直播对局详情
/// </summary>
public class WCGGSSubDealer_003_017_RetEliteBattleRecordDetail
: WCGSubDealer<ZALSALIO.p003_NormalOp.ZALSALIO_003_017_RetEliteBattleRecordDetail>
{
    /// <summary>
    /// Static bytes shared across replies. When they are set before a reply arrives, the reconnect
    /// stage is chosen, and they are cleared after that one use.
    /// </summary>
    public static byte[] g_ReconnectDatas = null;

    //====================================================================================================
    protected override void _dealProtocolByLog(
        PelneVia._IALProtocolDealer _dealer,
        ZALSALIO.p003_NormalOp.ZALSALIO_003_017_RetEliteBattleRecordDetail _msg)
    {
        // Only codes above zero count as failures; the dialog shows fixed text with no language
        // lookup.
        if (_msg.getErrCode()>0)
        {
            WCGPMesMgr.instance.showOneBtnMes("Failed to get replay data！", "Confirm",null);
            return;
        }
        // The view is counted before loading starts, so it is counted even if the replay is left
        // early.
        WCGSingleton<WCGLiveMgr>.instance.addViewCount(_msg.getRecordId());
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLoadingMist>.instance.enterScene();
        // The work below runs when the mist scene calls its init delegate, not at once; the lambda
        // keeps _msg for that later call.
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLoadingMist>.instance.regInitDelegate(() =>
        {
            WCGBattleRecorder btr = new WCGBattleRecorder();
            btr.fromString(_msg.getSRecord());
            ZALSALIO.p002_MatchOp.ZALSALIO_002_010_RetNormalRoomInfo t = new ZALSALIO.p002_MatchOp.ZALSALIO_002_010_RetNormalRoomInfo();
            // Entry 0 of the record is read as room info; the loops below start at 1, so that
            // entry is not dispatched as a replay step.
            t.readPackage(btr.getOpts()[0]);

            // A null g_ReconnectDatas selects the plain TV_LIVE replay stage; non-null bytes
            // select the reconnect stage.
            if(g_ReconnectDatas == null)
            {
                WCGGStageBattleReplay tsb = WCGGStageBattleReplay.enterReplayStage(_msg.getRecordId(),
                                                                                   t,
                                                                                   1f,
                                                                                   EWCGReplayType.TV_LIVE);
                tsb.regInitDelegate(() =>
                {
                    _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLoadingMist>.instance.quitScene();

                    // Dispatches entries 1 to Count-1 in recorded order; for example, a record of
                    // 5 entries dispatches entries 1 to 4.
                    for (int i = 1; i < btr.getOpts().Count; ++i)
                    {
                        WCGSingleton<WCGReplayDispather>.instance.DealProtocol(WCGGSClientListener.instance, btr.getOpts()[i]);
                    }

                    _ATWCGBasicUIScene<WCGGUISceneReplay>.instance.regBackAction(() =>
                    {
                        tsb.QuitBattle();
                    });
                });

            }
            else
            {
                WCGGStageBattleReconectReply tsb = WCGGStageBattleReconectReply.enterReplayStage(_msg.getRecordId(),
                                                                                  t,
                                                                                  g_ReconnectDatas,
                                                                                  1f);
                // Cleared right after use, so the next reply takes the plain path unless new bytes
                // are set.
                g_ReconnectDatas = null;
                // The serialize value is read before init so that it can be compared after the
                // entries are dispatched.
                int _lastBattleSerialize = tsb.BattleMgr.battleSerialize;
                tsb.regInitDelegate(() =>
                {
                    _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLoadingMist>.instance.quitScene();

                    for (int i = 1; i < btr.getOpts().Count; ++i)
                    {
                        WCGSingleton<WCGReplayDispather>.instance.DealProtocol(WCGGSClientListener.instance, btr.getOpts()[i]);
                    }

                    // startBattle runs only when dispatching the entries left battleSerialize
                    // unchanged.
                    if (_lastBattleSerialize == tsb.BattleMgr.battleSerialize)
                        tsb.startBattle();

                    _ATWCGBasicUIScene<WCGGUISceneReplay>.instance.regBackAction(() =>
                    {
                        tsb.QuitBattle();
                    });
                });

            }
        });
        
    }
    //====================================================================================================]
}
