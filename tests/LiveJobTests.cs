using System.Collections.Generic;
using OBLANOR.p002_MatchOp;
using OBLANOR.p010_BattleOp;
using WCG.Servers;
using Xunit;
using ZALSALIO.p002_MatchOp;
using ZALSALIO.p010_BattleOp;
using Peer = CustomBattleJobTests.Peer;

/// <summary>
/// The highlights window's live tab from the program's start (GameRun): the elite battles (of
/// human players) that others played, by the camps' size, a page at a time, voted for and
/// replayed.
/// </summary>
[Collection("EngineLoop")]
public class LiveJobTests
{
    /// <summary>
    /// Two players (clients at the protocol level) fight three ranked battles, the first on
    /// another battle data version and with no hero on blue's side. A third player opens the live
    /// tab from the left bar's battle records: the newest two on its first page of two, with both
    /// players; it likes the newest. The 2v2 tab has none; back on 1v1 the newest shows liked (and
    /// still not watched). The second page holds the oldest, marked of another version and
    /// without blue's hero: its play is refused, as is a page past the last. Closed and opened
    /// again, it is back on that page; on the first page the newest is replayed, a view counted.
    /// </summary>
    [Fact]
    public void LiveTabPagesTheEliteBattlesLikesAndReplaysThem()
    {
        GameRun.play(_game =>
        {
            Account red = _game.createAccountWithLineup("red", true);
            Account blue = _game.createAccountWithLineup("blue", false);
            using (Peer redPeer = Peer.login(_game, red))
            using (Peer bluePeer = Peer.login(_game, blue))
            {
                for (int i = 0; i < 3; i++)
                {
                    lock (_game.servers.world.lockObj)
                    {
                        _game.servers.world.gameServer.matchOps.data.battleDataVersion = 0 == i ? 1 : 0;
                        if (1 == i)
                            blue.lineups = red.lineups;
                    }
                    _fightRanked(_game, redPeer, bluePeer);
                }
            }
            List<BattleRecord> records;
            lock (_game.servers.world.lockObj)
                records = new List<BattleRecord>(red.battleRecords);
            Account fan = _game.login("fan");

            GameRun.tap(WCGGGUIWndMainLeftBar.instance.wnd.wonderfulVideoBtn);
            _game.runUntil(() => GameRun.isShown(WCGGGUIWndWonderful.instance.wnd));
            GameRun.tap(WCGGGUIWndWonderful.instance.wnd.monoTabList[1].monoTab.btnSelect);
            WCGGGUIMonoLive live = null;
            _game.runUntil(() => GameRun.isShown(live = WCGGGUIWndLive.instance.wnd) && "1/2" == live.pageText.text);
            List<WCGGGUIMonoLiveGridItem> rows = live.liveListMono.showList[0].liveItem;
            Assert.True(rows[0].gameObject.activeSelf && rows[1].gameObject.activeSelf);
            Assert.Equal("red", GameRun.shownCells(rows[0].leftPalyerGridInfo)[0].txtName.text);
            Assert.Equal("blue", GameRun.shownCells(rows[0].rightPalyerGridInfo)[0].txtName.text);
            Assert.False(rows[0].versionMisMatchGoList[0].activeSelf);
            Assert.Equal("Views: 0", rows[0].playTime.text);
            Assert.Single(GameRun.shownCells(GameRun.shownCells(rows[0].rightPalyerGridInfo)[0].heroGrid));

            GameRun.tap(rows[0].btnVote);
            _game.runUntil(() => "Likes: 1" == rows[0].txtVotedNum.text);
            lock (_game.servers.world.lockObj)
                Assert.Contains(fan.uid, records[2].voterUids);

            GameRun.tap(live.CompetitionTypeTabList[1].btnSelect);
            _game.runUntil(() => live.liveListMono.nullDataShowList[0].activeSelf && "1/0" == live.pageText.text);
            GameRun.tap(live.CompetitionTypeTabList[0].btnSelect);
            _game.runUntil(() => rows[0].votedShowList[0].activeSelf);
            Assert.False(rows[0].notVotedShowList[0].activeSelf);
            Assert.True(rows[0].notWatchShowsGoList[0].activeSelf);

            GameRun.tap(live.nextPageBtn);
            _game.runUntil(() => "2/2" == live.pageText.text);
            Assert.False(rows[1].gameObject.activeSelf);
            Assert.True(rows[0].versionMisMatchGoList[0].activeSelf);
            Assert.Empty(GameRun.shownCells(GameRun.shownCells(rows[0].rightPalyerGridInfo)[0].heroGrid));
            GameRun.tap(rows[0].playBtn);
            _game.runUntil(() => "This battle was played with another version of the game data." == WCGGGUIWndCenterTips.instance.wnd.txtInfoObj.text.text);
            GameRun.tap(live.nextPageBtn);
            _game.runUntil(() => "This is the last page." == WCGGGUIWndCenterTips.instance.wnd.txtInfoObj.text.text);

            // Closed and opened again, the live tab shows the page it left.
            GameRun.tap(live.closeBtn);
            _game.runUntil(() => !WCGGGUIWndWonderful.instance.isShow && !WCGGGUIWndLive.instance.isShow);
            GameRun.tap(WCGGGUIWndMainLeftBar.instance.wnd.wonderfulVideoBtn);
            _game.runUntil(() => GameRun.isShown(WCGGGUIWndWonderful.instance.wnd));
            GameRun.tap(WCGGGUIWndWonderful.instance.wnd.monoTabList[1].monoTab.btnSelect);
            _game.runUntil(() => WCGGGUIWndLive.instance.isShow && "2/2" == live.pageText.text);
            GameRun.tap(live.previousPageBtn);
            _game.runUntil(() => "1/2" == live.pageText.text);
            GameRun.tap(rows[0].playBtn);
            _game.runUntil(() => _AWCGGStageBattle.instance is WCGGStageBattleReplay replay
                && EWCGReplayType.TV_LIVE == replay.replayType && replay.BattleMgr.isBattleStart, 60);
            Assert.Equal("red", _AWCGGStageBattle.instance.BattleMgr.BattleInfo.GetPlayer(1).playerName);
            lock (_game.servers.world.lockObj)
            {
                Assert.Equal(1, records[2].viewCount);
                Assert.Equal(0, records[0].viewCount);
            }
        });
    }

    /// <summary>
    /// The two peers search the ranked 1v1 match (red first: camp A), accept it and go to its battle; red surrenders
    /// once it started: runs until red's settlement.
    /// </summary>
    static void _fightRanked(GameRun _game, Peer _red, Peer _blue)
    {
        OBLANOR_002_001_ReqStartNormalMatch search = new OBLANOR_002_001_ReqStartNormalMatch();
        search.setMatchType((int)EWCGMatchingType.LABER_1VS1);
        _red.send(search);
        _red.waitFor<ZALSALIO_002_004_RetActionState>(_game, _m => (int)EWCGUserState.SEARCHING == _m.getActionState());
        _blue.send(search);
        foreach (Peer peer in new[] { _red, _blue })
        {
            peer.waitFor<ZALSALIO_002_004_RetActionState>(_game, _m => (int)EWCGUserState.CHECK_READY == _m.getActionState());
            peer.send(new OBLANOR_002_082_ReqCheckReadyConfirm());
        }
        foreach (Peer peer in new[] { _red, _blue })
        {
            peer.waitFor<ZALSALIO_002_004_RetActionState>(_game, _m => (int)EWCGUserState.BATTLE == _m.getActionState());
            peer.send(new OBLANOR_010_001_ReqEnterBattle());
        }
        _red.waitFor<ZALSALIO_010_003_BattleStart>(_game);
        _red.send(new OBLANOR_010_031_ReqSurrender());
        _red.waitFor<ZALSALIO_010_036_OnBattleResult>(_game);
    }
}
