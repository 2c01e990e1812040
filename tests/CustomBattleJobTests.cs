using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using GarvaFen;
using OBLANOR.p008_CustomGameOpt;
using OBLANOR.p010_BattleOp;
using PelneVia;
using WCG.Servers;
using Xunit;
using ZALSALIO.p002_MatchOp;
using ZALSALIO.p008_CustomGameOpt;
using ZALSALIO.p010_BattleOp;

/// <summary>
/// The custom room, spectating and replay jobs from the program's start (GameRun). The game plays
/// one account; a second account is a client of the server stand-in at the protocol level (Peer):
/// it logs in to the game server over its own connection and sends the game's requests.
/// </summary>
[Collection("EngineLoop")]
public class CustomBattleJobTests
{
    /// <summary>
    /// From the main scene the arena window's custom battle button, the room list and its create
    /// form: the room is set up for the one-to-one map. A second player joins it by its id and
    /// asks for the host's seat, which the host gives in the exchange dialog; the host turns the
    /// room's spectators off in its settings. The guest is ready, the host starts: after the
    /// countdown the battle is played on the room's seats, the host surrenders, and after the
    /// settlement both are idle, back in the room (the custom battle button opens it), nobody
    /// ready.
    /// </summary>
    [Fact]
    public void CustomRoomIsSetUpJoinedAndPlayedBackToTheRoom()
    {
        GameRun.play(_game =>
        {
            Account host = _game.createAccountWithLineup("host", true);
            Account guest = _game.createAccountWithLineup("guest", true);
            _game.login("host");
            _createRoom(_game);
            WCGCustomBattleTeamMemberMgr room = WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance;
            Assert.Equal(host.uid, room.HostID);
            Assert.Equal(1, room.DungeonId);
            Assert.Equal(0, room.SelfSlotInfo.SlotId);
            // The host sees the room's id, to pass on.
            Assert.Equal("Room ID: " + room.RoomId, WCGGGUIWndCustomBattleReady.instance.wnd.text_roomid.text);

            using (Peer peer = Peer.login(_game, guest))
            {
                // The guest joins by the room's id: the free seat, the other camp's.
                OBLANOR_008_022_ReqJoinCustomRoom join = new OBLANOR_008_022_ReqJoinCustomRoom();
                join.setRoomId(room.RoomId);
                peer.send(join);
                _game.runUntil(() => null != room.getSlotInfoByUID(guest.uid));
                Assert.Equal(1, room.getSlotInfoByUID(guest.uid).SlotId);
                Assert.Equal(2, room.getTemMemberNum());

                // The guest asks for the host's seat; the host agrees in the exchange dialog.
                OBLANOR_008_012_ReqExchangeWithSlot exchange = new OBLANOR_008_012_ReqExchangeWithSlot();
                exchange.setSlotId(0);
                peer.send(exchange);
                _game.runUntil(() => GameRun.isShown(WCGGGUIWndCustomBattleSwitchPos.instance.wnd) && WCGGGUIWndCustomBattleSwitchPos.instance.wnd.btnAgree.activeInHierarchy);
                GameRun.tap(WCGGGUIWndCustomBattleSwitchPos.instance.wnd.btnAgree);
                _game.runUntil(() => 1 == room.SelfSlotInfo.SlotId);
                Assert.Equal(0, room.getSlotInfoByUID(guest.uid).SlotId);
                Assert.Equal(2, room.SelfSlotInfo.CampId);

                // The host's settings: no spectators.
                Assert.True(room.isCanOB);
                GameRun.tap(WCGGGUIWndCustomBattleReady.instance.wnd.settingBtn);
                _game.runUntil(() => GameRun.isShown(WCGGGUIWndCustomBattleRoomChange.instance.wnd));
                GameRun.tap(WCGGGUIWndCustomBattleRoomChange.instance.wnd.monoIsCanObTabList[1].btnSelect);
                GameRun.tap(WCGGGUIWndCustomBattleRoomChange.instance.wnd.btnConfirm);
                _game.runUntil(() => !room.isCanOB && GameRun.isShown(WCGGGUIWndCustomBattleReady.instance.wnd));

                // The guest is ready; the host starts, and after the countdown both go to the battle.
                OBLANOR_008_010_ReqCustomTeamSetReady ready = new OBLANOR_008_010_ReqCustomTeamSetReady();
                ready.setIsReady(true);
                peer.send(ready);
                _game.runUntil(() => room.getSlotInfoByUID(guest.uid).TeamMemberInfo.IsReady);
                GameRun.tap(WCGGGUIWndCustomBattleReady.instance.wnd.btnStartBattle);
                // The countdown takes the start button's place; at its end (the engine's clock runs
                // ahead of the server's) the idle room shows the host's start button again.
                WCGGGUIMonoCustomBattleReady readyWnd = WCGGGUIWndCustomBattleReady.instance.wnd;
                _game.runUntil(() => readyWnd.btnStartBattleCD.activeSelf && !readyWnd.btnStartBattle.activeSelf);
                _game.runUntil(() => !readyWnd.btnStartBattleCD.activeSelf);
                Assert.True(readyWnd.btnStartBattle.activeSelf);
                _enterBattle(_game, peer);
                _game.runUntil(() => null != _AWCGGStageBattle.instance && _AWCGGStageBattle.instance.BattleMgr.isBattleStart, 60);
                WCGBattleMgr battle = _AWCGGStageBattle.instance.BattleMgr;
                Assert.Equal(EWCGRoomType.CUSTOM_GAME, _AWCGGStageBattle.instance.stageRoomType);
                Assert.Equal(2, battle.SelfTeam.GroupObj.id);
                Assert.Equal("guest", battle.BattleInfo.GetPlayer(1).playerName);

                // The host surrenders; after the settlement, the main scene, and the room again.
                _surrenderToTheSettlement(_game);
                Assert.Equal(EWCGTeamState.LOSE, battle.SelfTeam.TeamState);
                GameRun.tap(WCGGGUIWndBattleSettlementOpponent.instance.wnd.btnComfirm);
                _game.runUntil(() => null == _AWCGGStageBattle.instance && GameRun.isShown(WCGGGUIWndMain.instance.wnd));
                Assert.Equal(EWCGUserClientState.IDLE, WCGSingleton<WCGPlayerMgr>.instance.playerInfo.playerStateMachine.curState.state);
                _openCustomBattle(_game);
                _game.runUntil(() => GameRun.isShown(WCGGGUIWndCustomBattleReady.instance.wnd));
                Assert.Equal(1, room.SelfSlotInfo.SlotId);
                Assert.False(room.getSlotInfoByUID(guest.uid).TeamMemberInfo.IsReady);
                lock (_game.servers.world.lockObj)
                    Assert.Equal((int)EWCGUserTeamState.CUSTOM_TEAMING, host.teamState);
            }
        });
    }

    /// <summary>
    /// A second player's room for the one-to-one map takes spectators and has a robot in its other
    /// seat. The player finds it in the room list and joins it: its seats are taken, so the player
    /// is in its audience, and gets ready. The host starts: the player watches the battle (the
    /// audience stage) and sees the host's building go up, until the host surrenders; after the
    /// watcher's settlement the battle is among its records, as one it watched.
    /// </summary>
    [Fact]
    public void AudienceWatchesTheRoomsBattle()
    {
        GameRun.play(_game =>
        {
            using (Peer peer = _watchRoomsBattle(_game))
            {
                Account host = _game.account("host");
                Account watcher = _game.account("watcher");
                WCGCustomBattleTeamMemberMgr room = WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance;
                Assert.Equal(host.uid, room.HostID);
                lock (_game.servers.world.lockObj)
                    Assert.Equal((int)EWCGUserState.OB_STATE, watcher.actionState);
                WCGBattleMgr battle = _AWCGGStageBattle.instance.BattleMgr;

                // The host's barracks, as its client places it: the watcher's battle builds it.
                _putBarracks(peer);
                _game.runUntil(() => _hasBarracks(battle));

                // The host surrenders: the watcher's settlement (the result, the players), then the
                // main scene, idle in the room.
                peer.send(new OBLANOR_010_031_ReqSurrender());
                _game.runUntil(() => GameRun.isShown(WCGGGUIWndBattleResult.instance.wnd));
                Assert.Equal(EWCGTeamState.LOSE, battle.GetTeam(1).TeamState);
                Assert.Equal(EWCGTeamState.WIN, battle.GetTeam(2).TeamState);
                GameRun.tap(WCGGGUIWndBattleResult.instance.wnd.confirmBtn);
                _game.runUntil(() => GameRun.isShown(WCGGGUIWndBattleSettlementOpponent.instance.wnd));
                GameRun.tap(WCGGGUIWndBattleSettlementOpponent.instance.wnd.btnComfirm);
                _game.runUntil(() => null == _AWCGGStageBattle.instance && GameRun.isShown(WCGGGUIWndMain.instance.wnd));
                Assert.Equal(EWCGUserClientState.IDLE, WCGSingleton<WCGPlayerMgr>.instance.playerInfo.playerStateMachine.curState.state);
                Assert.True(room.IsAudience);

                // The battle is among the watcher's records, as one it watched.
                GameRun.tap(WCGGGUIWndMainLeftBar.instance.wnd.wonderfulVideoBtn);
                _game.runUntil(() => GameRun.isShown(WCGGGUIWndBattleRecord.instance.wnd) && 1 == _shownRecords().Count);
                Assert.True(WCGSingleton<WCGBattleRecordMgr>.instance.getRecordByIndex(0).isOb);
                Assert.Equal(1f, _shownRecords()[0].monoRecordBase.rectOb.localScale.x);
            }
        });
    }

    /// <summary>
    /// The watcher's return button: out of the battle and of the room, idle, while the battle goes
    /// on for its players.
    /// </summary>
    [Fact]
    public void WatcherLeavingTheBattleLeavesTheRoom()
    {
        GameRun.play(_game =>
        {
            using (Peer peer = _watchRoomsBattle(_game))
            {
                GameRun.tap(WCGGGUIWndBattleAudienceComtrol.instance.wnd.btnReturn);
                _game.runUntil(() => null == _AWCGGStageBattle.instance && GameRun.isShown(WCGGGUIWndMain.instance.wnd));
                Assert.Empty(WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.campList);
                Assert.Equal(EWCGUserClientState.IDLE, WCGSingleton<WCGPlayerMgr>.instance.playerInfo.playerStateMachine.curState.state);
                Assert.Equal(EWCGUserTeamState.IDLE, WCGSingleton<WCGPlayerMgr>.instance.playerInfo.playerTeamStateMachine.curState.state);
                peer.waitFor<ZALSALIO_008_031_OnCustomTeamMemberLeaved>(_game, _m => _game.account("watcher").uid == _m.getUid());
                peer.waitFor<ZALSALIO_010_007_BattleTickFrame>(_game);
            }
        });
    }

    /// <summary>
    /// The peer ("host") sets up a room that takes spectators and puts a robot in its other seat;
    /// the player ("watcher") finds it in the room list and, its seats being taken, joins its
    /// audience, gets ready and, once the peer started it, watches its battle.
    /// </summary>
    static Peer _watchRoomsBattle(GameRun _game)
    {
        _game.createAccountWithLineup("watcher", true);
        Peer _peer = Peer.login(_game, _game.createAccountWithLineup("host", true));
        _setUpRoom(_game, _peer, string.Empty, true);
        _game.login("watcher");
        _openRoomList(_game);
        Assert.True(_shownRooms()[0].btnAudience.activeSelf);
        Assert.False(_shownRooms()[0].btnJoin.activeSelf);
        GameRun.tap(_shownRooms()[0].btnAudience);
        _game.runUntil(() => GameRun.isShown(WCGGGUIWndCustomBattleReady.instance.wnd));
        WCGCustomBattleTeamMemberMgr room = WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance;
        Assert.True(room.IsAudience);
        GameRun.tap(WCGGGUIWndCustomBattleReady.instance.wnd.btnStartReady);
        _game.runUntil(() => room.SelfSlotInfo.TeamMemberInfo.IsReady);

        _peer.send(new OBLANOR_008_009_ReqStartCustomGame());
        _enterBattle(_game, _peer);
        _game.runUntil(() => _AWCGGStageBattle.instance is WCGGStageBattleAudience && _AWCGGStageBattle.instance.BattleMgr.isBattleStart, 60);
        return _peer;
    }

    /// <summary>
    /// A battle the player played (its own client, at the protocol level: a custom room with a
    /// robot, a barracks placed, a surrender) is kept on the account. Logged in, the player opens
    /// the battle records from the main scene's left bar: the battle is listed, lost; its replay
    /// plays the battle from the record (the barracks goes up again, the player's camp surrenders)
    /// up to the replay's settlement, and back to the records.
    /// </summary>
    [Fact]
    public void RecordedBattleIsListedAndReplayed()
    {
        GameRun.play(_game =>
        {
            Account player = _game.createAccountWithLineup("player", true);
            using (Peer peer = Peer.login(_game, player))
            {
                _setUpRoom(_game, peer, string.Empty, true);
                peer.send(new OBLANOR_008_009_ReqStartCustomGame());
                _enterBattle(_game, peer);
                peer.waitFor<ZALSALIO_010_003_BattleStart>(_game);
                _putBarracks(peer);
                peer.waitFor<ZALSALIO_010_011_PutPreBuilding>(_game);
                peer.send(new OBLANOR_010_031_ReqSurrender());
                peer.waitFor<ZALSALIO_010_036_OnBattleResult>(_game);
            }

            _game.login("player");
            GameRun.tap(WCGGGUIWndMainLeftBar.instance.wnd.wonderfulVideoBtn);
            _game.runUntil(() => GameRun.isShown(WCGGGUIWndBattleRecord.instance.wnd) && 1 == _shownRecords().Count);
            Assert.Equal(EWCGBattleResult.LOSE, WCGSingleton<WCGBattleRecordMgr>.instance.getRecordByIndex(0).eResult);
            Assert.Equal(EWCGRoomType.CUSTOM_GAME, WCGSingleton<WCGBattleRecordMgr>.instance.getRecordByIndex(0).roomType);

            GameRun.tap(_shownRecords()[0].monoRecordBase.btnReplay);
            _game.runUntil(() => _AWCGGStageBattle.instance is WCGGStageBattleReplay && _AWCGGStageBattle.instance.BattleMgr.isBattleStart, 60);
            WCGBattleMgr battle = _AWCGGStageBattle.instance.BattleMgr;
            Assert.Equal("Robot", battle.BattleInfo.GetPlayer(2).playerName);
            _game.runUntil(() => _hasBarracks(battle));
            _game.runUntil(() => GameRun.isShown(WCGGGUIWndBattleResult.instance.wnd));
            Assert.Equal(EWCGTeamState.LOSE, battle.GetTeam(1).TeamState);
            GameRun.tap(WCGGGUIWndBattleResult.instance.wnd.confirmBtn);
            _game.runUntil(() => GameRun.isShown(WCGGGUIWndBattleSettlementOpponent.instance.wnd));
            GameRun.tap(WCGGGUIWndBattleSettlementOpponent.instance.wnd.btnComfirm);
            _game.runUntil(() => null == _AWCGGStageBattle.instance && GameRun.isShown(WCGGGUIWndBattleRecord.instance.wnd));
        });
    }

    /// <summary>
    /// A 2v2 battle the player won beside a mate against two robots, kept on its account: in the
    /// battle records its row offers the detail button (a 1v1 row hides it), which shows the
    /// record with both camps' players; the detail's close leaves it for the records.
    /// </summary>
    [Fact]
    public void TeamBattleRecordShowsItsDetail()
    {
        GameRun.play(_game =>
        {
            lock (_game.servers.world.lockObj)
            {
                Account player = _game.servers.world.createAccount("player", "secret");
                Account mate = _game.servers.world.createAccount("mate", "secret");
                BattleRecord record = new BattleRecord();
                record.recordId = _game.servers.world.nextSerial();
                record.dungeonId = 3;
                record.endTimeSec = World.nowSec();
                record.winCampIndex = 0;
                record.camps.Add(_recordCamp((player.uid, "player"), (mate.uid, "mate")));
                record.camps.Add(_recordCamp((-1, "Robot"), (-2, "Robot")));
                player.battleRecords.Add(record);
            }

            _game.login("player");
            GameRun.tap(WCGGGUIWndMainLeftBar.instance.wnd.wonderfulVideoBtn);
            _game.runUntil(() => GameRun.isShown(WCGGGUIWndBattleRecord.instance.wnd) && 1 == _shownRecords().Count);
            WCGGGUIMonoRecordBase row = _shownRecords()[0].monoRecordBase;
            Assert.Equal(1f, row.rectViewDetail.localScale.x);
            GameRun.tap(row.btnViewDetail);
            WCGGGUIMonoTwoToTwoOpponentDetail detail = null;
            _game.runUntil(() => GameRun.isShown(detail = WCGGGUIWndTwoToTwoOpponentDetail.instance.wnd));
            Assert.Equal("mate", detail.monoSelfCampList[1].monoPlayerIcon.txtName.text);
            Assert.Equal("ID:" + _game.account("mate").uid, detail.monoSelfCampList[1].monoPlayerIcon.txtId.text);
            Assert.Equal("Robot", detail.monoEnemyCampList[0].monoPlayerIcon.txtName.text);
            Assert.Equal(1f, detail.monoRecordBase.rectSuccess.localScale.x);

            GameRun.tap(detail.btnClose);
            _game.runUntil(() => !_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneRecordDetail>.instance.isEntered);
            Assert.True(GameRun.isShown(WCGGGUIWndBattleRecord.instance.wnd));
        });
    }

    /// <summary>
    /// A camp of a battle record as the server keeps it: its players' ids and names.
    /// </summary>
    static ZALSALIO.p003_NormalOp.ZALSALIO_NormalBattleRecordCamp _recordCamp(params (long uid, string name)[] _players)
    {
        ZALSALIO.p003_NormalOp.ZALSALIO_NormalBattleRecordCamp camp = new ZALSALIO.p003_NormalOp.ZALSALIO_NormalBattleRecordCamp();
        foreach ((long uid, string name) in _players)
        {
            ZALSALIO.p003_NormalOp.ZALSALIO_NormalBattleRecordPlayerInfo player = new ZALSALIO.p003_NormalOp.ZALSALIO_NormalBattleRecordPlayerInfo();
            player.setUid(uid);
            player.setPlayerName(name);
            player.setIsRobot(uid < 0);
            camp.addPlayers(player);
        }
        return camp;
    }

    /// <summary>
    /// The player's own room with a robot in the other seat (the invite bar's robot): started, and
    /// surrendered at once (against robots only, the surrender waits for no cooldown). The
    /// settlement's replay button replays the battle just played, its newest record.
    /// </summary>
    [Fact]
    public void SettlementsReplayButtonReplaysTheBattleJustPlayed()
    {
        GameRun.play(_game =>
        {
            _game.createAccountWithLineup("player", true);
            _game.login("player");
            _createRoom(_game);
            WCGCustomBattleTeamMemberMgr room = WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance;
            WCGGGUIWndCustomBattleReady.instance._tutorial_InviteRobot(1);
            _game.runUntil(() => 2 == room.getTemMemberNum());
            GameRun.tap(WCGGGUIWndCustomBattleReady.instance.wnd.btnStartBattle);
            _game.runUntil(() => null != _AWCGGStageBattle.instance && _AWCGGStageBattle.instance.BattleMgr.isBattleStart, 60);
            _surrenderToTheSettlement(_game);
            GameRun.tap(WCGGGUIWndBattleSettlementOpponent.instance.wnd.btnReplay);
            _game.runUntil(() => _AWCGGStageBattle.instance is WCGGStageBattleReplay && _AWCGGStageBattle.instance.BattleMgr.isBattleStart, 60);
            Assert.Equal(EWCGRoomType.CUSTOM_GAME, _AWCGGStageBattle.instance.stageRoomType);
            Assert.Equal("player", _AWCGGStageBattle.instance.BattleMgr.BattleInfo.GetPlayer(1).playerName);
            Assert.True(_AWCGGStageBattle.instance.BattleMgr.BattleInfo.GetPlayer(2).IsAi);
        });
    }

    /// <summary>
    /// A room with a password: joining it from the room list asks for the password; a wrong one
    /// is refused (the error's tip, still outside), the right one joins.
    /// </summary>
    [Fact]
    public void RoomWithAPasswordTakesOnlyTheRightOne()
    {
        GameRun.play(_game =>
        {
            using (Peer peer = _nextToPeersRoom(_game, "key1"))
            {
                Assert.True(_shownRooms()[0].goLockMark.activeSelf);
                GameRun.tap(_shownRooms()[0].btnJoin);
                WCGGGUIMonoCustomBattleCheckRoomPassWrod password = WCGGGUIWndCustomBattleRoomList.instance.wnd.monoCheckPsw;
                _game.runUntil(() => WCGGGUIWndCustomBattleRoomList.instance.pswCheckWnd.isShow);

                password.inputPassWord.text = "key2";
                GameRun.tap(password.btnConfirm);
                string refused = WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*custom_battle_error_" + (int)EWCGErrorType.CUSTOMGAME_ACCEPT_NOT_INVITED);
                _game.runUntil(() => refused == WCGGGUIWndCenterTips.instance.wnd.txtInfoObj.text.text);
                Assert.True(WCGGGUIWndCustomBattleRoomList.instance.pswCheckWnd.isShow);
                Assert.Empty(WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.campList);

                password.inputPassWord.text = "key1";
                GameRun.tap(password.btnConfirm);
                _game.runUntil(() => GameRun.isShown(WCGGGUIWndCustomBattleReady.instance.wnd));
                Assert.False(WCGGGUIWndCustomBattleRoomList.instance.pswCheckWnd.isShow);
                Assert.Equal(1, WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.SelfSlotInfo.SlotId);
            }
        });
    }

    /// <summary>
    /// The host (of a room with a password) invites the player to its other seat: the player is
    /// asked (by whom, the room, its seats) and refuses, which the host is told. Invited again,
    /// the player agrees: it is in the room, at that seat, with no password asked.
    /// </summary>
    [Fact]
    public void InvitedPlayerRefusesThenAcceptsIntoTheRoom()
    {
        GameRun.play(_game =>
        {
            Account member = _game.createAccountWithLineup("member", true);
            using (Peer peer = Peer.login(_game, _game.createAccountWithLineup("host", true)))
            {
                _setUpRoom(_game, peer, "key1", false);
                _game.login("member");
                WCGPGUIWndMes_TwoBtn asked = WCGSingleton<WCGPGUIWndMes_TwoBtn>.instance;
                _invite(_game, peer, member.uid);
                Assert.Equal(string.Format(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*jointeamtip"), "host", 1L, 2), asked.wnd.textLabel.text);
                GameRun.tap(asked.wnd.leftBtn);
                peer.waitFor<ZALSALIO_008_043_OnOtherRejectJoinTeam>(_game, _m => member.uid == _m.getUid() && 0 == _m.getRejectType());
                Assert.Empty(WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.campList);

                _invite(_game, peer, member.uid);
                GameRun.tap(asked.wnd.rightBtn);
                _game.runUntil(() => GameRun.isShown(WCGGGUIWndCustomBattleReady.instance.wnd));
                WCGCustomBattleTeamMemberMgr room = WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance;
                Assert.Equal(1, room.SelfSlotInfo.SlotId);
                Assert.Equal(_game.account("host").uid, room.HostID);
                peer.waitFor<ZALSALIO_008_030_OnCustomTeamMemberAdded>(_game, _m => member.uid == _m.getSlot().getPlayer().getUid());
            }
        });
    }

    /// <summary>
    /// In the player's room, the invite bar's invite by id window invites another player, who
    /// refuses: the player is told so, and may invite that player again.
    /// </summary>
    [Fact]
    public void RefusedInvitationIsShownToTheInviter()
    {
        GameRun.play(_game =>
        {
            Account guest = _game.createAccountWithLineup("guest", true);
            _game.createAccountWithLineup("host", true);
            using (Peer peer = Peer.login(_game, guest))
            {
                _game.login("host");
                _createRoom(_game);
                WCGCustomBattleTeamMemberMgr room = WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance;
                GameRun.tap(WCGGGUIWndCustomBattleReady.instance.wnd.friendInviteListBar.btnInvitePP);
                _game.runUntil(() => GameRun.isShown(WCGGGUIWndInviteByID.instance.wnd));
                WCGGGUIWndInviteByID.instance.wnd.IDText.text = guest.uid.ToString();
                GameRun.tap(WCGGGUIWndInviteByID.instance.wnd.btnConfirm);
                ZALSALIO_008_037_OnCustomGameInvited invited = peer.waitFor<ZALSALIO_008_037_OnCustomGameInvited>(_game);
                Assert.Equal("host", invited.getInviterName());
                _game.runUntil(() => room.isExistSendInviteMsgUIDList(guest.uid));

                OBLANOR_008_003_ReqRejectJoinCustomTeam reject = new OBLANOR_008_003_ReqRejectJoinCustomTeam();
                reject.setInviteSerialize(invited.getInviteSerialize());
                reject.setRoomId(invited.getRoomId());
                peer.send(reject);
                string refused = WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*rejectjointeam");
                _game.runUntil(() => refused == WCGGGUIWndCenterTips.instance.wnd.txtInfoObj.text.text);
                Assert.False(room.isExistSendInviteMsgUIDList(guest.uid));
                Assert.Equal(1, room.getTemMemberNum());
            }
        });
    }

    /// <summary>
    /// The host leaves: its part goes to the player left, who can change the settings; that
    /// player leaves too (the ready window's back button), and the room is gone from the list.
    /// </summary>
    [Fact]
    public void HostsPartPassesOnAndTheLastToLeaveClosesTheRoom()
    {
        GameRun.play(_game =>
        {
            using (Peer peer = _nextToPeersRoom(_game, string.Empty))
            {
                GameRun.tap(_shownRooms()[0].btnJoin);
                _game.runUntil(() => GameRun.isShown(WCGGGUIWndCustomBattleReady.instance.wnd));
                WCGCustomBattleTeamMemberMgr room = WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance;
                Account host = _game.account("host");
                Account member = _game.account("member");
                Assert.False(WCGGGUIWndCustomBattleReady.instance.wnd.settingBtn.activeSelf);

                OBLANOR_008_008_ReqLeaveCustomTeam leave = new OBLANOR_008_008_ReqLeaveCustomTeam();
                leave.setSlot(0);
                peer.send(leave);
                _game.runUntil(() => member.uid == room.HostID && WCGGGUIWndCustomBattleReady.instance.wnd.settingBtn.activeSelf);
                Assert.Null(room.getSlotInfoByUID(host.uid));

                GameRun.tap(WCGGGUIWndCustomBattleReady.instance.wnd.btnBack);
                _game.runUntil(() => GameRun.isShown(WCGGGUIWndCustomBattleRoomList.instance.wnd) && WCGGGUIWndCustomBattleRoomList.instance.wnd.btnNoSearchMark.activeSelf);
                Assert.Empty(_shownRooms());
                Assert.Empty(room.campList);
                Assert.Equal(EWCGUserClientState.IDLE, WCGSingleton<WCGPlayerMgr>.instance.playerInfo.playerStateMachine.curState.state);
            }
        });
    }

    /// <summary>
    /// The host asks for the player's seat and the player refuses in the exchange dialog: the
    /// seats stay. The host then kicks the player, who is told so and is out of the room.
    /// </summary>
    [Fact]
    public void RefusedExchangeKeepsTheSeatsAndAKickedPlayerIsOut()
    {
        GameRun.play(_game =>
        {
            using (Peer peer = _nextToPeersRoom(_game, string.Empty))
            {
                GameRun.tap(_shownRooms()[0].btnJoin);
                _game.runUntil(() => GameRun.isShown(WCGGGUIWndCustomBattleReady.instance.wnd));
                WCGCustomBattleTeamMemberMgr room = WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance;

                OBLANOR_008_012_ReqExchangeWithSlot exchange = new OBLANOR_008_012_ReqExchangeWithSlot();
                exchange.setSlotId(1);
                peer.send(exchange);
                _game.runUntil(() => GameRun.isShown(WCGGGUIWndCustomBattleSwitchPos.instance.wnd) && WCGGGUIWndCustomBattleSwitchPos.instance.wnd.btnRefuse.activeInHierarchy);
                GameRun.tap(WCGGGUIWndCustomBattleSwitchPos.instance.wnd.btnRefuse);
                peer.waitFor<ZALSALIO_008_040_OnExchangeSessionEnd>(_game, _m => (int)EWCGCusstomGameExchangeClose.REJECT == _m.getReason());
                _game.runFor(0.5);
                Assert.Equal(1, room.SelfSlotInfo.SlotId);
                Assert.Equal(0, room.getSlotInfoByUID(_game.account("host").uid).SlotId);

                OBLANOR_008_011_ReqKickCustomTeamMember kick = new OBLANOR_008_011_ReqKickCustomTeamMember();
                kick.setSlotId(1);
                peer.send(kick);
                WCGPGUIWndMes_OneBtn mes = WCGSingleton<WCGPGUIWndMes_OneBtn>.instance;
                _game.runUntil(() => GameRun.isShown(mes.wnd) && !GameRun.isShown(WCGGGUIWndCustomBattleReady.instance.wnd));
                Assert.Equal(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*kickcustomteamtip"), mes.wnd.textLabel.text);
                Assert.Empty(room.campList);
                Assert.Equal(EWCGUserClientState.IDLE, WCGSingleton<WCGPlayerMgr>.instance.playerInfo.playerStateMachine.curState.state);
                Assert.Equal(EWCGUserTeamState.IDLE, WCGSingleton<WCGPlayerMgr>.instance.playerInfo.playerTeamStateMachine.curState.state);
            }
        });
    }

    /// <summary>
    /// The peer sets up a room for the one-to-one map (with the password, when not empty); with
    /// a robot in its other seat and spectators taken, when _withRobot.
    /// </summary>
    static void _setUpRoom(GameRun _game, Peer _peer, string _password, bool _withRobot)
    {
        OBLANOR_008_001_ReqSetupCustomTeam setup = new OBLANOR_008_001_ReqSetupCustomTeam();
        setup.setDungeonId(1);
        setup.setMatchType((int)EWCGCustomMatchType.ONE_TO_ONE);
        setup.setPassword(_password);
        setup.setIsCanOb(_withRobot);
        _peer.send(setup);
        _peer.waitFor<ZALSALIO_008_001_RetSetupCustomTeam>(_game);
        if (!_withRobot)
            return;
        OBLANOR_008_007_ReqAddCustomTeamRobot robot = new OBLANOR_008_007_ReqAddCustomTeamRobot();
        robot.setSlotId(1);
        _peer.send(robot);
        _peer.waitFor<ZALSALIO_008_007_RetAddCustomTeamRobot>(_game);
    }

    /// <summary>
    /// The peer ("host") sets up a room (with the password, when not empty); the player
    /// ("member") opens the room list, which shows it.
    /// </summary>
    static Peer _nextToPeersRoom(GameRun _game, string _password)
    {
        _game.createAccountWithLineup("member", true);
        Peer peer = Peer.login(_game, _game.createAccountWithLineup("host", true));
        _setUpRoom(_game, peer, _password, false);
        _game.login("member");
        _openRoomList(_game);
        return peer;
    }

    /// <summary>
    /// The peer invites the player into its room's seat 1: the player is asked.
    /// </summary>
    static void _invite(GameRun _game, Peer _peer, long _uid)
    {
        OBLANOR_008_002_ReqInviteIntoCustomTeam invite = new OBLANOR_008_002_ReqInviteIntoCustomTeam();
        invite.setTargetUid(_uid);
        invite.setSlotId(1);
        _peer.send(invite);
        _peer.waitFor<ZALSALIO_008_002_RetInviteIntoCustomTeam>(_game, _m => 0 == _m.getErrorCode());
        _game.runUntil(() => GameRun.isShown(WCGSingleton<WCGPGUIWndMes_TwoBtn>.instance.wnd));
    }

    /// <summary>
    /// The peer's room battle starts: the peer goes to it.
    /// </summary>
    static void _enterBattle(GameRun _game, Peer _peer)
    {
        _peer.waitFor<ZALSALIO_002_004_RetActionState>(_game, _m => (int)EWCGUserState.BATTLE == _m.getActionState());
        _peer.send(new OBLANOR_010_001_ReqEnterBattle());
    }

    /// <summary>
    /// The peer places soldier 100101's barracks, as its client would.
    /// </summary>
    static void _putBarracks(Peer _peer)
    {
        OBLANOR_010_011_PutPreBuilding put = new OBLANOR_010_011_PutPreBuilding();
        put.setActorId(100101);
        put.setPutX(8);
        put.setPutY(8);
        put.setClientOpSerialize(1);
        _peer.send(put);
    }

    /// <summary>
    /// Group 1's barracks is on the battle's map.
    /// </summary>
    static bool _hasBarracks(WCGBattleMgr _battle)
    {
        List<WCGActorLogic> actors = new List<WCGActorLogic>();
        _battle.GetActorList(actors);
        return actors.Exists(_a => 100301 == _a.ActorRef.id && 1 == _a.BelongTeam.GroupObj.id);
    }

    /// <summary>
    /// From the main scene, the arena window's custom battle button.
    /// </summary>
    static void _openCustomBattle(GameRun _game)
    {
        GameRun.tap(WCGGGUIWndMain.instance.wnd.btnArena);
        _game.runUntil(() => GameRun.isShown(WCGGGUIWndArenaFight.instance.wnd));
        GameRun.tap(WCGGGUIWndArenaFight.instance.wnd.customBattleBtn);
    }

    /// <summary>
    /// The room list, with its one room.
    /// </summary>
    static void _openRoomList(GameRun _game)
    {
        _openCustomBattle(_game);
        _game.runUntil(() => GameRun.isShown(WCGGGUIWndCustomBattleRoomList.instance.wnd) && 1 == _shownRooms().Count);
    }

    /// <summary>
    /// The room list's create button, and the create form's with its defaults (the one-to-one
    /// map, spectators taken): the room's ready window.
    /// </summary>
    internal static void _createRoom(GameRun _game)
    {
        _openCustomBattle(_game);
        _game.runUntil(() => GameRun.isShown(WCGGGUIWndCustomBattleRoomList.instance.wnd));
        GameRun.tap(WCGGGUIWndCustomBattleRoomList.instance.wnd.btnCreateRoom);
        _game.runUntil(() => GameRun.isShown(WCGGGUIWndCustomBattleRoomCreate.instance.wnd));
        GameRun.tap(WCGGGUIWndCustomBattleRoomCreate.instance.wnd.btnCreate);
        _game.runUntil(() => GameRun.isShown(WCGGGUIWndCustomBattleReady.instance.wnd));
    }

    /// <summary>
    /// The battle menu's surrender, the result, the rewards: the players' settlement window.
    /// </summary>
    static void _surrenderToTheSettlement(GameRun _game)
    {
        GameRun.tap(WCGGGUIWndBattleTopBar.instance.wnd.selfPlayerDate.headBtn);
        _game.runUntil(() => GameRun.isShown(WCGGGUIWndBattleMenu.instance.wnd) && !WCGGGUIWndBattleMenu.instance.wnd.isDisableSurrenderBtn.activeSelf);
        GameRun.tap(WCGGGUIWndBattleMenu.instance.wnd.surrenderBtn);
        _game.runUntil(() => GameRun.isShown(WCGGGUIWndBattleResult.instance.wnd));
        GameRun.tap(WCGGGUIWndBattleResult.instance.wnd.confirmBtn);
        _game.runUntil(() => GameRun.isShown(WCGGGUIWndBattleSettlementReward.instance.wnd) && WCGGGUIWndBattleSettlementReward.instance.wnd.btnContinue.activeInHierarchy);
        GameRun.tap(WCGGGUIWndBattleSettlementReward.instance.wnd.btnContinue);
        _game.runUntil(() => GameRun.isShown(WCGGGUIWndBattleSettlementOpponent.instance.wnd));
    }

    /// <summary>
    /// The records the battle records window shows.
    /// </summary>
    static List<WCGGGUIMonoBattleRecordItem> _shownRecords()
    {
        return GameRun.shownCells(WCGGGUIWndBattleRecord.instance.wnd.monoBattleRecordGrid);
    }

    /// <summary>
    /// The rooms the room list shows.
    /// </summary>
    static List<WCGGGUIMonoCustomBattleRoomItem> _shownRooms()
    {
        return GameRun.shownCells(WCGGGUIWndCustomBattleRoomList.instance.wnd.monoRoomGrid);
    }

    /// <summary>
    /// A second player's client at the protocol level: logged in to the server stand-in's game
    /// server over a connection of its own (framed as the game's client frames it), it sends
    /// requests and keeps the packages it receives.
    /// </summary>
    internal sealed class Peer : IDisposable
    {
        readonly FrameConnection _m_conn;
        readonly List<byte[]> _m_lReceived = new List<byte[]>();
        int _m_iSeen;

        Peer(FrameConnection _conn)
        {
            _m_conn = _conn;
        }

        public static Peer login(GameRun _game, Account _account)
        {
            string code;
            lock (_game.servers.world.lockObj)
            {
                code = _game.servers.world.newCode();
                _account.gateCheckCode = code;
            }
            TcpClient client = new TcpClient("127.0.0.1", _game.servers.world.gameServer.port);
            Peer peer = new Peer(new FrameConnection(client));
            string uid = _account.uid.ToString();
            ALProtocolBuf login = ALProtocolBuf.allocate(4 + ALProtocolCommon.GetStringBufSize(uid) + ALProtocolCommon.GetStringBufSize(code) + ALProtocolCommon.GetStringBufSize(string.Empty));
            login.putInt(0);
            login.putString(uid);
            login.putString(code);
            login.putString(string.Empty);
            peer._m_conn.writeFrame(login.getBuf());
            Assert.Equal(1, peer._m_conn.readFrame()[0]);
            Thread reader = new Thread(() =>
            {
                byte[] package;
                while (null != (package = peer._m_conn.readFrame()))
                    lock (peer._m_lReceived)
                        peer._m_lReceived.Add(package);
            });
            reader.IsBackground = true;
            reader.Start();
            return peer;
        }

        public void send(_IALProtocolStructure _msg)
        {
            _m_conn.send(_msg);
        }

        /// <summary>
        /// Runs the game until the peer received, after the message the last wait found, a
        /// message of T's orders that _match takes.
        /// </summary>
        public T waitFor<T>(GameRun _game, Func<T, bool> _match = null) where T : _IALProtocolStructure, new()
        {
            T found = default(T);
            bool isFound = false;
            _game.runUntil(() =>
            {
                lock (_m_lReceived)
                {
                    for (; !isFound && _m_iSeen < _m_lReceived.Count; _m_iSeen++)
                    {
                        byte[] package = _m_lReceived[_m_iSeen];
                        T msg = new T();
                        if (package[0] != msg.getMainOrder() || package[1] != msg.getSubOrder())
                            continue;
                        ALProtocolBuf buf = new ALProtocolBuf(package);
                        buf.setPosition(2);
                        msg.ReadUnzipBuf(buf);
                        if (null == _match || _match(msg))
                        {
                            found = msg;
                            isFound = true;
                            _m_iSeen++;
                            break;
                        }
                    }
                    return isFound;
                }
            });
            return found;
        }

        public void Dispose()
        {
            _m_conn.close();
        }
    }
}
