using System;
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;
using UnityEngine.EventSystems;
using WCG.Servers;
using Xunit;

/// <summary>
/// The social jobs as the player does them, each from the program's start (GameRun) through login
/// to the main scene, then the job's window and the server stand-in's answer: the mailbox, the
/// friends, the guild and the world chat (its voice messages on a phone build); then the rules they
/// rest on that no other test covers.
/// </summary>
[Collection("EngineLoop")]
public class SocialJobTests
{
    [Fact]
    public void MailIsReadAndItsRewardClaimed()
    {
        GameRun.play(_game =>
        {
            Account account = _game.login("tester");
            long gems = WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(EWCGCurrency.GEM);

            // The top bar's mail button; a new account holds the servers' welcome mail (50 gems).
            GameRun.tap(WCGGGUIWndMainTopBar.instance.wnd.emailMonoInfo.mailSystemBtn);
            _game.runUntil(() => WCGGGUIWndEmail.instance.isShow);
            List<WCGGGUIMonoEmailItem> rows = GameRun.shownCells(WCGGGUIWndEmail.instance.wnd.emailGridMono);
            Assert.Single(rows);
            Assert.Equal("Welcome", rows[0].emailTitleText.text);

            // Read: the server sends its details, shown in the reward panel.
            GameRun.tap(rows[0].readEmailBtn);
            _game.runUntil(() => null != WCGGGUIWndEmail.instance.CurEmailInfo);
            WCGGGUIMonoRewardEmailDetail detail = WCGGGUIWndEmail.instance.wnd.rewardEmailDetailMono;
            Assert.True(detail.gameObject.activeSelf);
            Assert.Equal("Welcome to the test server.", detail.emailInfoText.text);
            Assert.False(rows[0].unReadGoList[0].activeSelf);
            // Not claimed yet: the panel shows its unclaimed state, not the claimed one.
            Assert.True(detail.rewardNotGeGoList[0].activeSelf);
            Assert.False(detail.rewardGetGoList[0].activeSelf);

            // Claim: the server gives the gems; the mail leaves the box and its panel closes.
            GameRun.tap(detail.ConfirmBtn);
            _game.runUntil(() => 0 == WCGSingleton<LANRARIAEmailMgr>.instance.EmailInfo.Count);
            Assert.Equal(gems + 50, WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(EWCGCurrency.GEM));
            Assert.False(detail.gameObject.activeSelf);
            lock (_game.servers.world.lockObj)
            {
                Assert.NotEqual(0, account.mails[0].brief.getPickUpTime());
                Assert.Equal(gems + 50, account.getCurrency((int)EWCGCurrency.GEM));
            }
        });
    }

    [Fact]
    public void FriendApplicationIsAcceptedAndFriendsChat()
    {
        GameRun.play(_game =>
        {
            World world = _game.servers.world;
            Account me, buddy, rival;
            lock (world.lockObj)
            {
                me = world.createAccount("tester", "secret");
                buddy = world.createAccount("buddy", "secret");
                rival = world.createAccount("rival", "secret");
                me.friendApps.Add(buddy.uid);
            }
            _game.login("tester");

            GameRun.tap(WCGGGUIWndMainTopBar.instance.wnd.btnFriend);
            _game.runUntil(() => WCGGGUIWndFriend.instance.isShow);
            WCGGGUIMonoFriend friendWnd = WCGGGUIWndFriend.instance.wnd;
            Assert.Empty(GameRun.shownCells(friendWnd.monoFriend));

            // buddy's application, accepted in the add-friend window: both are friends.
            GameRun.tap(friendWnd.btnAddFriend);
            _game.runUntil(() => WCGGGUIWndAddFriend.instance.isShow);
            WCGGGUIMonoAddFriend addWnd = WCGGGUIWndAddFriend.instance.wnd;
            List<WCGGGUIMonoFriendAppItem> apps = GameRun.shownCells(addWnd.monoApp);
            Assert.Single(apps);
            GameRun.tap(apps[0].btnAgres);
            _game.runUntil(() => 1 == WCGSingleton<WCGFriendMgr>.instance.friendList.Count);
            Assert.Empty(WCGSingleton<WCGFriendMgr>.instance.appList);
            _game.runUntil(() => 0 == GameRun.shownCells(addWnd.monoApp).Count);
            lock (world.lockObj)
                Assert.True(me.friends.ContainsKey(buddy.uid) && buddy.friends.ContainsKey(me.uid));

            // rival, found by name, is applied to.
            addWnd.inputCommond.text = "rival";
            GameRun.tap(addWnd.btnApp);
            _game.runUntil(() => { lock (world.lockObj) return rival.friendApps.Contains(me.uid); });

            // Back in the friends, buddy selected and a line sent: each side keeps it.
            GameRun.tap(addWnd.btnClose);
            _game.runUntil(() => !WCGGGUIWndAddFriend.instance.isShow);
            List<WCGGGUIMonoFriendItem> rows = GameRun.shownCells(friendWnd.monoFriend);
            Assert.Single(rows);
            GameRun.tap(rows[0].btnSelect);
            _game.runUntil(() => WCGSingleton<WCGFriendMgr>.instance.friendList[0].isAlreadyReqChat);
            friendWnd.inputText.text = "hello buddy";
            GameRun.tap(friendWnd.btnSend);
            _game.runUntil(() => 1 == WCGSingleton<WCGFriendMgr>.instance.friendList[0].chatInfoCount);
            // The chat rows come from the window's pool and are shown in the chat grid, each with
            // the sender's bubble only.
            List<WCGGGUIMonoFriendChatItem> lines = GameRun.shownCells(friendWnd.monoChatGrid);
            Assert.Single(lines);
            Assert.Equal("hello buddy", lines[0].monoSelfChat.txtContent.text);
            Assert.False(lines[0].monoOtherChat.gameObject.activeSelf);
            lock (world.lockObj)
            {
                Assert.Equal("hello buddy", buddy.friendChats[0].getContent());
                Assert.Equal(1, buddy.unreadChats[me.uid]);
            }
        });
    }

    [Fact]
    public void GuildIsCreatedAndItsMembersChat()
    {
        GameRun.play(_game =>
        {
            Account me = _game.login("tester");
            long gems = WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(EWCGCurrency.GEM);

            // The left bar's guild button: no guild yet, so the join screen; its create tab.
            GameRun.tap(WCGGGUIWndMainLeftBar.instance.wnd.btnGuild);
            _game.runUntil(() => WCGGGUIWndGuildJoin.instance.isShow);
            GameRun.tap(WCGGGUIWndGuild.instance.wnd.monoTabList[1].monoTab.btnSelect);
            _game.runUntil(() => WCGGGUIWndGuildCreate.instance.isShow);
            WCGGGUIWndGuildCreate.instance.wnd.inputName.text = "Knights";
            GameRun.tap(WCGGGUIWndGuildCreate.instance.wnd.btnConfirm);

            // Created at the servers' price: the guild's own screen replaces the join screen.
            _game.runUntil(() => WCGGGUIWndGuildInfo.instance.isShow && WCGGGUIWndGuildMemberChat.instance.isShow);
            Assert.False(WCGGGUIWndGuildCreate.instance.isShow);
            Assert.Equal("Knights", WCGGGUIWndGuildInfo.instance.wnd.txtName.text);
            Assert.Equal(EWCGGuildPost.MASTER, WCGSingleton<WCGGuildMgr>.instance.guild.guildPost);
            Assert.Equal(gems - 50, WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(EWCGCurrency.GEM));

            // A guild chat line goes to the members through the server.
            WCGGGUIMonoGuildMemberChat chatWnd = WCGGGUIWndGuildMemberChat.instance.wnd;
            chatWnd.inputText.text = "hello guild";
            GameRun.tap(chatWnd.btnSend);
            _game.runUntil(() => 1 == GameRun.shownCells(chatWnd.monoMemChatGrid).Count);
            Assert.Equal("hello guild", GameRun.shownCells(chatWnd.monoMemChatGrid)[0].monoSelfChatContent.txtChat.text);
            lock (_game.servers.world.lockObj)
                Assert.Equal("hello guild", _game.servers.world.guilds[me.guildId].chats[0].getContent());
        });
    }

    [Fact]
    public void WorldChatLineGoesThroughTheChatServer()
    {
        GameRun.play(_game =>
        {
            _game.login("tester");
            WCGGGUIMonoChat chatWnd = _openChat(_game);
            Assert.False(chatWnd.chatConnecting.gameObject.activeSelf);
            int count = LANRARIAChatInfo.instance.chatDataMgr.msgCount();

            // The line comes back from the chat server to everyone in the room, the sender too.
            chatWnd.inputText.text = "hello world";
            GameRun.tap(chatWnd.btnSend);
            _game.runUntil(() => count + 1 == LANRARIAChatInfo.instance.chatDataMgr.msgCount());
            LANRARIAChatDataInfo line = LANRARIAChatInfo.instance.chatDataMgr.msgContent(count);
            Assert.True(line.isSelf);
            Assert.Equal("tester", line.name);
            Assert.Equal("hello world", line.msgContent);
            Assert.Contains(GameRun.shownCells(chatWnd.monoChatGrid), c => c.monoChatItemSelf.txtContent.text == "hello world");
            Assert.Equal(string.Empty, chatWnd.inputText.text);
        });
    }

    [Fact]
    public void ClaimAllTakesEveryRewardAndLeavesTheOtherMails()
    {
        GameRun.play(_game =>
        {
            World world = _game.servers.world;
            Account me;
            lock (world.lockObj)
            {
                me = world.createAccount("tester", "secret");
                world.addMail(me, "System", "News", "No gift today.", null);
                world.addMail(me, "System", "Gift", "Some silver.", new List<KeyValuePair<long, long>> { new KeyValuePair<long, long>(3, 30) });
            }
            _game.login("tester");
            long gems = WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(EWCGCurrency.GEM);
            long silver = WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(EWCGCurrency.SILVER);

            GameRun.tap(WCGGGUIWndMainTopBar.instance.wnd.emailMonoInfo.mailSystemBtn);
            _game.runUntil(() => WCGGGUIWndEmail.instance.isShow);
            Assert.Equal(3, GameRun.shownCells(WCGGGUIWndEmail.instance.wnd.emailGridMono).Count);

            // Both reward mails are picked up (read or not) and leave the box; the news stays.
            GameRun.tap(WCGGGUIWndEmail.instance.wnd.quickAccessBtn);
            _game.runUntil(() => 1 == WCGSingleton<LANRARIAEmailMgr>.instance.EmailInfo.Count);
            Assert.Equal("News", WCGSingleton<LANRARIAEmailMgr>.instance.EmailInfo[0].EmailTitle);
            List<WCGGGUIMonoEmailItem> rows = GameRun.shownCells(WCGGGUIWndEmail.instance.wnd.emailGridMono);
            Assert.Single(rows);
            Assert.Equal("News", rows[0].emailTitleText.text);
            Assert.Equal(gems + 50, WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(EWCGCurrency.GEM));
            Assert.Equal(silver + 30, WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(EWCGCurrency.SILVER));
            lock (world.lockObj)
            {
                Assert.Equal(0, me.mails.Find(m => m.brief.getTitle() == "News").brief.getPickUpTime());
                Assert.True(me.mails.FindAll(m => m.brief.getIsReward()).TrueForAll(m => 0 != m.brief.getPickUpTime()));
            }
        });
    }

    [Fact]
    public void FriendSearchForAnUnknownNameShowsTheServersRefusal()
    {
        GameRun.play(_game =>
        {
            Account me = _game.login("tester");
            GameRun.tap(WCGGGUIWndMainTopBar.instance.wnd.btnFriend);
            _game.runUntil(() => WCGGGUIWndFriend.instance.isShow);
            GameRun.tap(WCGGGUIWndFriend.instance.wnd.btnAddFriend);
            _game.runUntil(() => WCGGGUIWndAddFriend.instance.isShow);

            WCGGGUIWndAddFriend.instance.wnd.inputCommond.text = "nobody";
            GameRun.tap(WCGGGUIWndAddFriend.instance.wnd.btnApp);
            WCGPGUIWndMes_OneBtn mes = WCGSingleton<WCGPGUIWndMes_OneBtn>.instance;
            _game.runUntil(() => GameRun.isShown(mes.wnd));
            Assert.Equal(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*friend_error_953"), mes.wnd.textLabel.text);
            lock (_game.servers.world.lockObj)
            {
                Assert.Empty(me.friends);
                foreach (Account other in _game.servers.world.accounts.Values)
                    Assert.DoesNotContain(me.uid, other.friendApps);
            }
        });
    }

    [Fact]
    public void GuildsOfOthersAreAppliedToOrJoinedFromTheJoinScreen()
    {
        GameRun.play(_game =>
        {
            World world = _game.servers.world;
            Guild rangers = _makeGuild(world, "master", "Rangers", EWCGGuildJoinLimit.NONE);
            Guild wardens = _makeGuild(world, "warden", "Wardens", EWCGGuildJoinLimit.REVIEW);
            Account me = _game.login("tester");

            // The join screen recommends the guilds with room: one to apply to, one to join.
            GameRun.tap(WCGGGUIWndMainLeftBar.instance.wnd.btnGuild);
            _game.runUntil(() => WCGGGUIWndGuildJoin.instance.isShow && 2 == GameRun.shownCells(WCGGGUIWndGuildJoin.instance.wnd.monoGuildGrid).Count);
            List<WCGGGUIMonoGuildItem> items = GameRun.shownCells(WCGGGUIWndGuildJoin.instance.wnd.monoGuildGrid);
            WCGGGUIMonoGuildItem toJoin = items.Find(i => i.txtName.text == "Rangers");
            WCGGGUIMonoGuildItem toApply = items.Find(i => i.txtName.text == "Wardens");
            Assert.True(toJoin.btnJoin.activeSelf && !toJoin.btnApp.activeSelf);
            Assert.True(toApply.btnApp.activeSelf && !toApply.btnJoin.activeSelf);

            // Applying waits for the master's review.
            GameRun.tap(toApply.btnApp);
            _game.runUntil(() => WCGSingleton<WCGGuildMgr>.instance.isAlreadyApplyGuild(wardens.guildId));
            Assert.False(WCGSingleton<WCGGuildMgr>.instance.HasGuild());
            lock (world.lockObj)
                Assert.Contains(wardens.applies, a => a.uid == me.uid);

            // Joining is at once, and drops the application elsewhere.
            GameRun.tap(toJoin.btnJoin);
            _game.runUntil(() => WCGGGUIWndGuildInfo.instance.isShow);
            Assert.Equal("Rangers", WCGGGUIWndGuildInfo.instance.wnd.txtName.text);
            Assert.Equal(EWCGGuildPost.MEMBER, WCGSingleton<WCGGuildMgr>.instance.guild.guildPost);
            lock (world.lockObj)
            {
                Assert.Equal(rangers.guildId, me.guildId);
                Assert.Equal(2, rangers.members.Count);
                Assert.Empty(wardens.applies);
            }

            // Its members tab lists the master and the player.
            GameRun.tap(WCGGGUIWndGuildInfo.instance.wnd.monoTabList[1].monoTab.btnSelect);
            _game.runUntil(() => WCGGGUIWndGuildMember.instance.isShow && 2 == GameRun.shownCells(WCGGGUIWndGuildMember.instance.wnd.monoMemGrid).Count);
        });
    }

    [Fact]
    public void GuildMembersAskForCardsAndGiveThemToEachOther()
    {
        GameRun.play(_game =>
        {
            World world = _game.servers.world;
            Guild rangers = _makeGuild(world, "master", "Rangers", EWCGGuildJoinLimit.NONE);
            Account master = _game.account("master");
            lock (world.lockObj)
            {
                Account member = world.createAccount("tester", "secret");
                rangers.setPost(member.uid, (int)EWCGGuildPost.MEMBER);
                member.guildId = rangers.guildId;
                Guild.DonateReq req = new Guild.DonateReq();
                req.id = world.nextSerial();
                req.uid = master.uid;
                req.cardId = 100101;
                req.limit = 3;
                rangers.donateReqs.Add(req);
                // a hero the master gave the player before, not seen yet
                Common.Common_GuildDonateInfo given = new Common.Common_GuildDonateInfo();
                given.setGuildMemberInfo(world.makeGuildMemberInfo(master, (int)EWCGGuildPost.MASTER));
                given.setCardId(100201);
                given.setDonateCount(1);
                given.setTimeTag(World.nowSec());
                rangers.donateLogs.Add(new KeyValuePair<long, Common.Common_GuildDonateInfo>(member.uid, given));
            }
            Account me = _game.login("tester");

            // The guild's screen tells of the hero given, once: the server keeps that it was seen.
            GameRun.tap(WCGGGUIWndMainLeftBar.instance.wnd.btnGuild);
            _game.runUntil(() => WCGGGUIWndGuildInfo.instance.isShow && WCGGGUIWndGuildDonateNotice.instance.isShow);
            Assert.Single(GameRun.shownCells(WCGGGUIWndGuildDonateNotice.instance.wnd.monoDonateNoticeGrid));
            _game.runUntil(() => { lock (world.lockObj) return 0 != me.lastDonateLogTimeTag; });
            Assert.Empty(WCGSingleton<WCGGuildMgr>.instance.getDonateLogNewestNotice());
            GameRun.tap(WCGGGUIWndGuildDonateNotice.instance.wnd.btnClose);

            // Its donate tab: the master asks for 3 of the soldier.
            GameRun.tap(WCGGGUIWndGuildInfo.instance.wnd.monoTabList[2].monoTab.btnSelect);
            WCGGGUIMonoGuildDonateReqGrid grid = null;
            _game.runUntil(() => WCGGGUIWndGuildDonate.instance.isShow && 1 == GameRun.shownCells(grid = WCGGGUIWndGuildDonate.instance.wnd.monoDonateReqGrid).Count);
            WCGGGUIMonoGuildDonateReqContent masters = GameRun.shownCells(grid)[0].monoOtherDonateReq;
            Assert.Equal("0/3", masters.txtProgress.text);

            // Giving one: a chip and a donate point of the player's, the reward's silver; the
            // master gets the chip.
            GameRun.tap(masters.btnDonate);
            _game.runUntil(() => "1/3" == masters.txtProgress.text);
            Assert.Equal(4, WCGSingleton<WCGCardInfoMgr>.instance.getCardInfo(100101).chipNum);
            Assert.Equal(9, WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(EWCGCurrency.GUILD_DONATE_POINT));
            Assert.Equal(5100, WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(EWCGCurrency.SILVER));
            lock (world.lockObj)
                Assert.Equal(6, master.cards[100101].getChipNum());

            // Asking for the hero in the card picker: the request shows as the player's own, and
            // the next waits for the servers' time.
            GameRun.tap(WCGGGUIWndGuildDonate.instance.wnd.btnReqDonate);
            _game.runUntil(() => WCGGGUIWndDonateSelectCard.instance.isShow);
            WCGGGUIMonoDonateSelectRaceCard picker = WCGGGUIWndDonateSelectCard.instance.wnd.monoRaceCard;
            GameRun.tap(GameRun.shownCells(picker.raceCardGridList[1].monoCardGrid)[0].btnSelect);
            GameRun.tap(picker.btnConfirmDonate);
            _game.runUntil(() => 2 == GameRun.shownCells(grid).Count && WCGGGUIWndGuildDonate.instance.isShow);
            Assert.True(GameRun.isShown(GameRun.shownCells(grid)[1].monoSelfDonateReq));
            Assert.False(WCGSingleton<WCGGuildMgr>.instance.isCanSendDonateReq());
            lock (world.lockObj)
                Assert.Contains(rangers.donateReqs, r => r.uid == me.uid && r.cardId == 100201);
        });
    }

    [Fact]
    public void ChatMovesToAnotherRoomAndSpeaksThere()
    {
        GameRun.play(_game =>
        {
            Account me = _game.login("tester");
            WCGGGUIMonoChat chatWnd = _openChat(_game);
            Assert.Equal(1, LANRARIAChatInfo.instance.sessionIdx);

            // The room window: room 2 asked of the game server, joined on its answer.
            GameRun.tap(chatWnd.btnChangeSession);
            _game.runUntil(() => WCGGUIWndChatChangeSession.instance.isShow);
            WCGGUIWndChatChangeSession.instance.wnd.inputText.text = "2";
            GameRun.tap(WCGGUIWndChatChangeSession.instance.wnd.btnConfirm);
            _game.runUntil(() => 2 == LANRARIAChatInfo.instance.sessionIdx);
            Assert.False(WCGGUIWndChatChangeSession.instance.isShow);
            lock (_game.servers.world.lockObj)
            {
                Assert.Equal(2, me.chatSessionIdx);
                Assert.Equal(LANRARIAChatInfo.instance.sessionId, me.chatSessionId);
            }

            // A line sent now is the new room's.
            int count = LANRARIAChatInfo.instance.chatDataMgr.msgCount();
            chatWnd.inputText.text = "room two";
            GameRun.tap(chatWnd.btnSend);
            _game.runUntil(() => count + 1 == LANRARIAChatInfo.instance.chatDataMgr.msgCount());
            Assert.Equal("room two", LANRARIAChatInfo.instance.chatDataMgr.msgContent(count).msgContent);
        });
    }

    /// <summary>
    /// The chat opened again while its new room is still being joined shows that it connects;
    /// once joined, it fills in and the room's lines show in it.
    /// </summary>
    [Fact]
    public void ChatOpenedBeforeItsRoomIsJoinedFillsInOnceJoined()
    {
        GameRun.play(_game =>
        {
            _game.login("tester");
            WCGGGUIMonoChat chatWnd = _openChat(_game);
            GameRun.tap(chatWnd.btnChangeSession);
            _game.runUntil(() => WCGGUIWndChatChangeSession.instance.isShow);
            // The servers answer only once the chat is open again.
            lock (_game.servers.world.lockObj)
            {
                WCGGUIWndChatChangeSession.instance.wnd.inputText.text = "2";
                GameRun.tap(WCGGUIWndChatChangeSession.instance.wnd.btnConfirm);
                GameRun.tap(chatWnd.btnClose);
                _game.runUntil(() => !WCGGUIWndChat.instance.isShow);
                GameRun.tap(WCGGGUIWndMainChat.instance.wnd.btnOpen);
                _game.runUntil(() => WCGGUIWndChat.instance.isShow);
                Assert.False(LANRARIAChatInfo.instance.isInited());
                Assert.True(chatWnd.chatConnecting.gameObject.activeSelf);
            }
            _game.runUntil(() => 2 == LANRARIAChatInfo.instance.sessionIdx);
            Assert.False(chatWnd.chatConnecting.gameObject.activeSelf);

            int count = LANRARIAChatInfo.instance.chatDataMgr.msgCount();
            chatWnd.inputText.text = "room two";
            GameRun.tap(chatWnd.btnSend);
            _game.runUntil(() => count + 1 == LANRARIAChatInfo.instance.chatDataMgr.msgCount());
            Assert.Contains(GameRun.shownCells(chatWnd.monoChatGrid), c => c.monoChatItemSelf.txtContent.text == "room two");
        });
    }

    /// <summary>
    /// Another player's chat line opens their card; reported from it (the game server allows it,
    /// a type is chosen in the report window), the card waits out the cool-down the game server
    /// set, also when it is opened again.
    /// </summary>
    [Fact]
    public void ChatPlayerIsReportedAndThenWaitsOutTheCoolDown()
    {
        GameRun.play(_game =>
        {
            World world = _game.servers.world;
            Account me = _game.login("tester");
            WCGGGUIMonoChat chatWnd = _openChat(_game);
            int count = LANRARIAChatInfo.instance.chatDataMgr.msgCount();
            Account rival;
            lock (world.lockObj)
            {
                rival = world.createAccount("rival", "secret");
                Common.MCC_Common_User_Extra extra = new Common.MCC_Common_User_Extra();
                extra.setName("rival");
                Common.Common_Msg line = new Common.Common_Msg();
                line.setSessionId(me.chatSessionId);
                line.getSender().setUid(rival.uid);
                line.getSender().setGameUid(rival.uid);
                line.getSender().getExtraInfo().AddRange(extra.makePackage());
                line.setContent("spam");
                world.chatServer.pushToRoom(me.chatSessionId, line, ChatServer.FLAG_NONE);
            }
            _game.runUntil(() => count + 1 == LANRARIAChatInfo.instance.chatDataMgr.msgCount());

            GameRun.tap(GameRun.shownCells(chatWnd.monoChatGrid).Find(c => c.monoChatItemOther.txtContent.text == "spam").monoChatItemOther.btnSelect);
            _game.runUntil(() => WCGGUIWndChatPlayer.instance.isShow);
            Assert.True(WCGGUIWndChatPlayer.instance.wnd.btnReportPlayer.activeSelf);
            GameRun.tap(WCGGUIWndChatPlayer.instance.wnd.btnReportPlayer);
            _game.runUntil(() => WCGGGUIWndReport.instance.isShow);
            GameRun.tap(WCGGGUIWndReport.instance.wnd.monoReportItemList[0].btnSelect);
            GameRun.tap(WCGGGUIWndReport.instance.wnd.btnConfirm);
            _game.runUntil(() => !WCGGGUIWndReport.instance.isShow);
            _game.runUntil(() => { lock (world.lockObj) return me.chatReportEndTimes.ContainsKey(rival.uid); });
            _game.runFor(1);
            Assert.True(WCGGUIWndChatPlayer.instance.wnd.btnReportPlayerCD.activeSelf);

            // Closed and opened again, the card still waits.
            GameRun.tap(WCGGUIWndChatPlayer.instance.wnd.btnQuitMask);
            _game.runUntil(() => !WCGGUIWndChatPlayer.instance.isShow);
            GameRun.tap(GameRun.shownCells(chatWnd.monoChatGrid).Find(c => c.monoChatItemOther.txtContent.text == "spam").monoChatItemOther.btnSelect);
            _game.runUntil(() => WCGGUIWndChatPlayer.instance.isShow);
            _game.runFor(1);
            Assert.False(WCGGUIWndChatPlayer.instance.wnd.btnReportPlayer.activeSelf);
            Assert.True(WCGGUIWndChatPlayer.instance.wnd.btnReportPlayerCD.activeSelf);
        });
    }

    /// <summary>
    /// A voice message in the world chat on a phone build, whose platform SDK brings up the IM
    /// SDK: the voice button held down records, let go the recording is uploaded and its message
    /// comes back from the chat server; the line's play button downloads it and plays it, the
    /// game's sound turned down meanwhile.
    /// </summary>
    [Fact]
    public void WorldChatVoiceMessageIsRecordedSentAndPlayedBack()
    {
        GameRun.playOnDevice(_game =>
        {
            _game.signIn();
            WCGGGUIMonoChat chatWnd = _openChat(_game);
            int count = LANRARIAChatInfo.instance.chatDataMgr.msgCount();

            // Two seconds held down (the countdown shows meanwhile), then let go.
            ALUGUIEventTriggerListener voiceBtn = chatWnd.monoVoiceInput.btnVoiceInput.GetComponent<ALUGUIEventTriggerListener>();
            voiceBtn.OnPointerDown(new PointerEventData(null));
            _game.runUntil(() => WCGGGUIWndVoiceInputProgress.instance.isShow);
            EngineLoop.run(60, 1f / 30f);
            voiceBtn.OnPointerUp(new PointerEventData(null));
            _game.runUntil(() => count + 1 == LANRARIAChatInfo.instance.chatDataMgr.msgCount());
            LANRARIAChatDataInfo line = LANRARIAChatInfo.instance.chatDataMgr.msgContent(count);
            Assert.Equal(EWCGChatMsgType.VOICE, line.msgType);
            Assert.True(line.isSelf);
            Assert.Equal(2, line.voiceMsg.durationSec);
            WCGGGUIMonoChatItemInfo cell = GameRun.shownCells(chatWnd.monoChatGrid).Find(c => c.monoChatItemSelf.txtAudioTime.text == "2 s").monoChatItemSelf;

            float volume = AudioListener.volume;
            GameRun.tap(cell.btnPlayAudio);
            _game.runUntil(() => WCGSingleton<WCGYouMeIMMgr>.instance.isPlaying());
            Assert.True(System.IO.File.Exists(WCGSingleton<LANRARIAYouMeIMSDKMgr>.instance.getRecvAudioFileSavePath(line.voiceMsg.id)));
            Assert.True(AudioListener.volume < volume);
            _game.runUntil(() => !WCGSingleton<WCGYouMeIMMgr>.instance.isPlaying());
            Assert.Equal(volume, AudioListener.volume);
        });
    }

    /// <summary>
    /// The join screen's search tab finds a guild by a part of its name, which is joined from the
    /// result; its settings then let the member leave it, back to the main view.
    /// </summary>
    [Fact]
    public void GuildFoundBySearchIsJoinedAndLeftFromItsSettings()
    {
        GameRun.play(_game =>
        {
            World world = _game.servers.world;
            Guild rangers = _makeGuild(world, "master", "Rangers", EWCGGuildJoinLimit.NONE);
            _makeGuild(world, "warden", "Wardens", EWCGGuildJoinLimit.NONE);
            Account me = _game.login("tester");

            GameRun.tap(WCGGGUIWndMainLeftBar.instance.wnd.btnGuild);
            _game.runUntil(() => WCGGGUIWndGuildJoin.instance.isShow);
            GameRun.tap(WCGGGUIWndGuild.instance.wnd.monoTabList[2].monoTab.btnSelect);
            _game.runUntil(() => WCGGGUIWndGuildSearch.instance.isShow);
            WCGGGUIWndGuildSearch.instance.wnd.inputText.text = "rang";
            GameRun.tap(WCGGGUIWndGuildSearch.instance.wnd.btnSearch);
            _game.runUntil(() => 1 == GameRun.shownCells(WCGGGUIWndGuildSearch.instance.wnd.monoGuildGrid).Count);
            WCGGGUIMonoGuildItem found = GameRun.shownCells(WCGGGUIWndGuildSearch.instance.wnd.monoGuildGrid)[0];
            Assert.Equal("Rangers", found.txtName.text);
            GameRun.tap(found.btnJoin);
            _game.runUntil(() => WCGGGUIWndGuildInfo.instance.isShow);
            lock (world.lockObj)
                Assert.Equal(rangers.guildId, me.guildId);

            // The settings show a member the leave button; leaving is confirmed first.
            GameRun.tap(WCGGGUIWndGuildInfo.instance.wnd.btnSetting);
            _game.runUntil(() => WCGGGUIWndGuildSetting.instance.isShow);
            WCGGGUIMonoGuildSetting setting = WCGGGUIWndGuildSetting.instance.wnd;
            Assert.True(setting.btnQuitGuild.activeSelf);
            Assert.False(setting.btnNextLimit.activeSelf);
            GameRun.tap(setting.btnQuitGuild);
            _game.runUntil(() => WCGSingleton<WCGPGUIWndMes_TwoBtn>.instance.isShow);
            GameRun.tap(WCGSingleton<WCGPGUIWndMes_TwoBtn>.instance.wnd.rightBtn);
            _game.runUntil(() => !WCGSingleton<WCGGuildMgr>.instance.HasGuild() && GameRun.isShown(WCGGGUIWndMain.instance.wnd));
            Assert.False(WCGGGUIWndGuildInfo.instance.isShow);
            lock (world.lockObj)
            {
                Assert.Equal(0, me.guildId);
                Assert.Equal(0, rangers.getPost(me.uid));
            }
        });
    }

    /// <summary>
    /// The master's settings: the master may not leave a guild with members, and steps its join
    /// limit on to the next, which the server keeps and the settings show.
    /// </summary>
    [Fact]
    public void GuildMasterMayNotLeaveAndChangesTheJoinLimit()
    {
        GameRun.play(_game =>
        {
            World world = _game.servers.world;
            Guild knights = _makeGuild(world, "tester", "Knights", EWCGGuildJoinLimit.NONE);
            lock (world.lockObj)
            {
                Account member = world.createAccount("squire", "secret");
                knights.setPost(member.uid, (int)EWCGGuildPost.MEMBER);
                member.guildId = knights.guildId;
            }
            _game.login("tester");
            GameRun.tap(WCGGGUIWndMainLeftBar.instance.wnd.btnGuild);
            _game.runUntil(() => WCGGGUIWndGuildInfo.instance.isShow);
            GameRun.tap(WCGGGUIWndGuildInfo.instance.wnd.btnSetting);
            _game.runUntil(() => WCGGGUIWndGuildSetting.instance.isShow);
            WCGGGUIMonoGuildSetting setting = WCGGGUIWndGuildSetting.instance.wnd;
            Assert.True(setting.btnNextLimit.activeSelf);

            GameRun.tap(setting.btnQuitGuild);
            WCGPGUIWndMes_OneBtn mes = WCGSingleton<WCGPGUIWndMes_OneBtn>.instance;
            _game.runUntil(() => GameRun.isShown(mes.wnd));
            Assert.Equal(_text("#*guild_master_can_not_leave"), mes.wnd.textLabel.text);
            GameRun.tap(mes.wnd.btn);

            Assert.Equal(_text("#*guild_join_limit_NONE"), setting.txtJoinLimit.text);
            GameRun.tap(setting.btnNextLimit);
            _game.runUntil(() => _text("#*guild_join_limit_NONE") != setting.txtJoinLimit.text);
            lock (world.lockObj)
            {
                Assert.Equal(_text("#*guild_join_limit_" + (EWCGGuildJoinLimit)knights.joinLimit), setting.txtJoinLimit.text);
                Assert.Equal((int)EWCGGuildPost.MASTER, knights.getPost(_game.account("tester").uid));
            }
        });
    }

    /// <summary>
    /// The master's review button lists the applications to a guild that reviews them, one more as
    /// it comes: one applicant accepted joins (its client is told of its guild), one is refused,
    /// and one accepted when the guild is full is refused by the server.
    /// </summary>
    [Fact]
    public void GuildMasterAcceptsAndRefusesApplicationsAndAFullGuildTakesNoMore()
    {
        GameRun.play(_game =>
        {
            World world = _game.servers.world;
            world.data.guildMaxMembers = 2;
            Guild knights = _makeGuild(world, "tester", "Knights", EWCGGuildJoinLimit.REVIEW);
            Account archer, bard, cleric;
            lock (world.lockObj)
            {
                archer = world.createAccount("archer", "secret");
                bard = world.createAccount("bard", "secret");
                cleric = world.createAccount("cleric", "secret");
                foreach (Account applicant in new[] { bard, cleric })
                {
                    Guild.Apply apply = new Guild.Apply();
                    apply.sId = world.nextSerial();
                    apply.uid = applicant.uid;
                    knights.applies.Add(apply);
                    applicant.guildApplies.Add(knights.guildId);
                }
            }
            _game.login("tester");
            GameRun.tap(WCGGGUIWndMainLeftBar.instance.wnd.btnGuild);
            _game.runUntil(() => WCGGGUIWndGuildInfo.instance.isShow);
            GameRun.tap(WCGGGUIWndGuildInfo.instance.wnd.btnApplyReview);
            _game.runUntil(() => WCGGGUIWndGuildApply.instance.isShow && 2 == GameRun.shownCells(WCGGGUIWndGuildApply.instance.wnd.monoApplyGrid).Count);
            Func<string, WCGGGUIMonoGuildApplyItem> row = _name => GameRun.shownCells(WCGGGUIWndGuildApply.instance.wnd.monoApplyGrid).Find(_r => _name == _r.monoPlayerIcon.txtName.text);

            using (CustomBattleJobTests.Peer peer = CustomBattleJobTests.Peer.login(_game, archer))
            {
                OBLANOR.p014_GuildOp.OBLANOR_014_004_ReqJoinGuild join = new OBLANOR.p014_GuildOp.OBLANOR_014_004_ReqJoinGuild();
                join.setGuildId(knights.guildId);
                peer.send(join);
                _game.runUntil(() => null != row("archer"));

                // Accepted: a member of the guild on both clients and the server.
                GameRun.tap(row("archer").btnAgres);
                peer.waitFor<ZALSALIO.p014_GuildOp.ZALSALIO_014_001_RetPlayerGuildInfo>(_game, _m => knights.guildId == _m.getGuildInfo().getGuildId());
                _game.runUntil(() => null == row("archer") && 2 == WCGSingleton<WCGGuildMgr>.instance.guild.memberList.Count);
                lock (world.lockObj)
                    Assert.Equal(knights.guildId, archer.guildId);
            }

            // Refused: the application is gone, no member.
            GameRun.tap(row("bard").btnReject);
            _game.runUntil(() => null == row("bard"));
            // The guild is full: the server refuses to take one more.
            GameRun.tap(row("cleric").btnAgres);
            _game.runUntil(() => _text("#*guild_op_error_2904") == WCGGGUIWndCenterTips.instance.wnd.txtInfoObj.text.text);
            lock (world.lockObj)
            {
                Assert.Equal(0, bard.guildId + cleric.guildId);
                Assert.Empty(bard.guildApplies);
                Assert.Equal(2, knights.members.Count);
            }
            Assert.Equal(2, WCGSingleton<WCGGuildMgr>.instance.guild.memberList.Count);
        });
    }

    /// <summary>
    /// Two members give cards to the player's request while it is away; back in the guild (the
    /// notice of the cards given closed), the donate tab's log button lists each card given, with
    /// its giver, as the server keeps them.
    /// </summary>
    [Fact]
    public void GuildDonateLogListsTheCardsGivenToThePlayer()
    {
        GameRun.play(_game =>
        {
            World world = _game.servers.world;
            Guild knights = _makeGuild(world, "tester", "Knights", EWCGGuildJoinLimit.NONE);
            Guild.DonateReq req = new Guild.DonateReq();
            List<Account> givers = new List<Account>();
            lock (world.lockObj)
            {
                foreach (string name in new[] { "archer", "bard" })
                {
                    Account giver = world.createAccount(name, "secret");
                    knights.setPost(giver.uid, (int)EWCGGuildPost.MEMBER);
                    giver.guildId = knights.guildId;
                    givers.Add(giver);
                }
                req.id = world.nextSerial();
                req.uid = _game.account("tester").uid;
                req.cardId = 100101;
                req.limit = 3;
                knights.donateReqs.Add(req);
            }
            foreach (Account giver in givers)
            {
                using (CustomBattleJobTests.Peer peer = CustomBattleJobTests.Peer.login(_game, giver))
                {
                    OBLANOR.p014_GuildOp.OBLANOR_014_034_ReqDoGuildDonate give = new OBLANOR.p014_GuildOp.OBLANOR_014_034_ReqDoGuildDonate();
                    give.setGuildId(knights.guildId);
                    give.setReqDonateId(req.id);
                    give.setCardId(req.cardId);
                    peer.send(give);
                    peer.waitFor<ZALSALIO.p014_GuildOp.ZALSALIO_014_034_RetDoGuildDonate>(_game, _m => 0 == _m.getErrCode());
                }
            }

            _game.login("tester");
            GameRun.tap(WCGGGUIWndMainLeftBar.instance.wnd.btnGuild);
            _game.runUntil(() => WCGGGUIWndGuildInfo.instance.isShow && WCGGGUIWndGuildDonateNotice.instance.isShow);
            GameRun.tap(WCGGGUIWndGuildDonateNotice.instance.wnd.btnClose);
            GameRun.tap(WCGGGUIWndGuildInfo.instance.wnd.monoTabList[2].monoTab.btnSelect);
            WCGGGUIMonoGuildDonateReqGrid grid = null;
            _game.runUntil(() => WCGGGUIWndGuildDonate.instance.isShow && 1 == GameRun.shownCells(grid = WCGGGUIWndGuildDonate.instance.wnd.monoDonateReqGrid).Count);
            Assert.Equal("2/3", GameRun.shownCells(grid)[0].monoSelfDonateReq.txtProgress.text);

            GameRun.tap(WCGGGUIWndGuildDonate.instance.wnd.btnDonateLog);
            _game.runUntil(() => WCGGGUIWndGuildDonateLog.instance.isShow);
            string card = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(100101).getNameWithQualityColor();
            Assert.Equal(new List<string> { _text("#*guild_donate_log_item", "archer", card, _text("#*XNum", 1)), _text("#*guild_donate_log_item", "bard", card, _text("#*XNum", 1)) },
                GameRun.shownCells(WCGGGUIWndGuildDonateLog.instance.wnd.monoDonateLogGrid).ConvertAll(_r => _r.txtContent.text));
            Assert.False(WCGGGUIWndGuildDonateLog.instance.wnd.monoDonateLogGrid.goNoMark.activeSelf);
        });
    }

    /// <summary>
    /// The guild's shop tab lists the guild shop's goods (a cell's item shows its name and count);
    /// one is bought for guild coins. With too few left for another, the buy sends nothing and says
    /// so.
    /// </summary>
    [Fact]
    public void GuildShopSellsGoodsForGuildCoins()
    {
        GameRun.play(_game =>
        {
            World world = _game.servers.world;
            _makeGuild(world, "tester", "Knights", EWCGGuildJoinLimit.NONE);
            Account me = _game.account("tester");
            lock (world.lockObj)
                me.currencies[(int)EWCGCurrency.GUILD_COIN] = 15;
            _game.login("tester");
            GameRun.tap(WCGGGUIWndMainLeftBar.instance.wnd.btnGuild);
            _game.runUntil(() => WCGGGUIWndGuildInfo.instance.isShow);
            GameRun.tap(WCGGGUIWndGuildInfo.instance.wnd.monoTabList[3].monoTab.btnSelect);
            _game.runUntil(() => WCGGGUIWndGuildShop.instance.isShow && 1 == LANRARIAGuildShopMgr.instance.shopGoodsList.Count);
            WCGGGUIMonoCommonShopGoods cell = Assert.Single(GameRun.shownCells(WCGGGUIWndGuildShop.instance.wnd.monoShopGrid));
            WCGGGUIMonoItem item = null;
            _game.runUntil(() => GameRun.isShown(item = cell.monoItem.itemParent.gameObject.GetComponentInChildren<WCGGGUIMonoItem>(true)));
            Assert.Equal("#*item_summon_speed", item.txtName.text);
            Assert.Equal("x1", item.txtNum.text);

            GameRun.tap(cell.goodsBtn);
            _game.runUntil(() => WCGGGUIWndShopGoodsBuyBar.instance.isShow);
            GameRun.tap(WCGGGUIWndShopGoodsBuyBar.instance.wnd.buyBtn);
            _game.runUntil(() => 1 == LANRARIAGuildShopMgr.instance.getShopGoosInfoBySid(1).buyTimeNum);
            Assert.Equal(5, WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(EWCGCurrency.GUILD_COIN));
            _game.runUntil(() => 1 == WCGSingleton<WCGBagMgr>.instance.GetItemCount(502));

            GameRun.tap(cell.goodsBtn);
            _game.runUntil(() => WCGGGUIWndShopGoodsBuyBar.instance.isShow);
            GameRun.tap(WCGGGUIWndShopGoodsBuyBar.instance.wnd.buyBtn);
            Assert.Equal("Not enough guild coins.", WCGGGUIWndCenterTips.instance.wnd.txtInfoObj.text.text);
            _game.runFor(0.5);
            Assert.Equal(1, LANRARIAGuildShopMgr.instance.getShopGoosInfoBySid(1).buyTimeNum);
            lock (world.lockObj)
            {
                Assert.Equal(5, me.getCurrency((int)EWCGCurrency.GUILD_COIN));
                Assert.Equal(1, me.bagItems[502].getItemCount());
            }
        });
    }

    /// <summary>
    /// A small horn held in the bag: the chat's small horn button opens its window, and the line
    /// sent with it (the horn taken) comes to the room as a small horn's. With no horn left, the
    /// button only says so.
    /// </summary>
    [Fact]
    public void ChatSmallHornIsSentWithItsItemAndWithoutOneIsRefused()
    {
        GameRun.play(_game =>
        {
            World world = _game.servers.world;
            Account me;
            lock (world.lockObj)
            {
                me = world.createAccount("tester", "secret");
                world.grant(me, 503, 1, null);
            }
            _game.login("tester");
            WCGGGUIMonoChat chatWnd = _openChat(_game);
            Assert.Equal("1", chatWnd.txtSmallHornCount.text);
            int count = LANRARIAChatInfo.instance.chatDataMgr.msgCount();

            GameRun.tap(chatWnd.btnSmallHorn);
            _game.runUntil(() => WCGGUIWndChatSendSmallHorn.instance.isShow);
            WCGGUIWndChatSendSmallHorn.instance.wnd.inputText.text = "hear me";
            GameRun.tap(WCGGUIWndChatSendSmallHorn.instance.wnd.btnSend);
            _game.runUntil(() => count + 1 == LANRARIAChatInfo.instance.chatDataMgr.msgCount());
            LANRARIAChatDataInfo line = LANRARIAChatInfo.instance.chatDataMgr.msgContent(count);
            Assert.Equal(EWCGChatMsgFlag.SMALL_HORN, line.msgFlag);
            Assert.Equal("hear me", line.msgContent);
            _game.runUntil(() => "0" == chatWnd.txtSmallHornCount.text && !WCGGUIWndChatSendSmallHorn.instance.isShow);
            lock (world.lockObj)
                Assert.False(me.bagItems.ContainsKey(503));

            GameRun.tap(chatWnd.btnSmallHorn);
            _game.runUntil(() => _text("#*chat_small_horn_cost_item_list") == WCGGGUIWndCenterTips.instance.wnd.txtInfoObj.text.text);
            _game.runFor(0.3);
            Assert.False(WCGGUIWndChatSendSmallHorn.instance.isShow);
        });
    }

    /// <summary>
    /// No big horn held: the chat's big horn button offers one for gems, and once bought its
    /// window sends the line to every room, shown as the chat's banner.
    /// </summary>
    [Fact]
    public void ChatBigHornIsBoughtAndShownAsTheBanner()
    {
        GameRun.play(_game =>
        {
            Account me = _game.login("tester");
            WCGGGUIMonoChat chatWnd = _openChat(_game);
            long gems = WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(EWCGCurrency.GEM);

            GameRun.tap(chatWnd.btnBigHorn);
            _game.runUntil(() => WCGGUIWndChatGoodsBuyConfirmBarForHorn.instance.isShow);
            GameRun.tap(WCGGUIWndChatGoodsBuyConfirmBarForHorn.instance.wnd.btnConfirmBuy);
            _game.runUntil(() => WCGGUIWndChatSendBigHorn.instance.isShow);
            Assert.Equal(gems - 10, WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(EWCGCurrency.GEM));
            WCGGUIWndChatSendBigHorn.instance.wnd.inputText.text = "hear us all";
            GameRun.tap(WCGGUIWndChatSendBigHorn.instance.wnd.btnSend);
            _game.runUntil(() => chatWnd.monoBigHorn.gameObject.activeSelf);
            Assert.Equal("hear us all", chatWnd.monoBigHorn.monoChatItem.txtContent.text);
            lock (_game.servers.world.lockObj)
            {
                Assert.False(me.bagItems.ContainsKey(504));
                Assert.Equal(gems - 10, me.getCurrency((int)EWCGCurrency.GEM));
            }
        });
    }

    /// <summary>
    /// In a custom room (one against one: the room's channel only) the quick chat's quick message
    /// picked from its list goes to the room's players through the server, and another player's
    /// line shows in the host's quick chat.
    /// </summary>
    [Fact]
    public void QuickChatOfACustomRoomReachesItsPlayers()
    {
        GameRun.play(_game =>
        {
            Account host = _game.createAccountWithLineup("host", true);
            Account guest = _game.createAccountWithLineup("guest", true);
            _game.login("host");
            CustomBattleJobTests._createRoom(_game);
            using (CustomBattleJobTests.Peer peer = CustomBattleJobTests.Peer.login(_game, guest))
            {
                OBLANOR.p008_CustomGameOpt.OBLANOR_008_022_ReqJoinCustomRoom join = new OBLANOR.p008_CustomGameOpt.OBLANOR_008_022_ReqJoinCustomRoom();
                join.setRoomId(WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.RoomId);
                peer.send(join);
                _game.runUntil(() => null != WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.getSlotInfoByUID(guest.uid)
                    && WCGGGUIWndQuickChat.instance.isShow && EWCGChatUIView.CUSTOM_BATTLE_CHAT == WCGGGUIWndQuickChat.instance.chatUIView);
                WCGGGUIMonoQuickChat quick = WCGGGUIWndQuickChat.instance.wnd;
                GameRun.tap(quick.chgChatTypeBtn);
                Assert.True(quick.chatTypeList[0].gameObject.activeSelf);
                Assert.False(quick.chatTypeList[1].gameObject.activeSelf);
                GameRun.tap(quick.chatTypeList[0].btnSelect);
                Assert.Equal("#*chat_type_ROOM", quick.chatType.text);

                GameRun.tap(quick.monoQuickChatMsg.btnSelect);
                _game.runUntil(() => WCGGGUIWndQuickChatMsg.instance.isShow);
                GameRun.tap(Assert.Single(GameRun.shownCells(WCGGGUIWndQuickChatMsg.instance.wnd.monoQuickMsgGrid)).btnSelect);
                peer.waitFor<ZALSALIO.p013_ChatOp.ZALSALIO_013_011_OnTeamChatNotify>(_game, _m => host.uid == _m.getUid() && "#*quick_chat_msg_1" == _m.getText());
                _game.runUntil(() => 1 == GameRun.shownCells(quick.quickChatGridMono).Count);
                Assert.False(WCGGGUIWndQuickChatMsg.instance.isShow);

                OBLANOR.p013_ChatOp.OBLANOR_013_001_ReqTeamChat line = new OBLANOR.p013_ChatOp.OBLANOR_013_001_ReqTeamChat();
                line.setLocation((int)EWCGChatUIView.CUSTOM_BATTLE_CHAT);
                line.setType((int)EWCGChatType.ROOM);
                line.setText("good luck");
                peer.send(line);
                _game.runUntil(() => 2 == GameRun.shownCells(quick.quickChatGridMono).Count);
                Assert.Equal("guest:good luck", quick.ChatContextWithShrink.context.text);
            }
        });
    }

    static string _text(string _key)
    {
        return WCGSingleton<WCGTextTranslate>.instance.getLanguage(_key);
    }

    static string _text(string _key, params object[] _args)
    {
        return WCGSingleton<WCGTextTranslate>.instance.getLanguage(_key, _args);
    }

    /// <summary>
    /// A guild of a new account, its master, as the server keeps it.
    /// </summary>
    static Guild _makeGuild(World _world, string _masterName, string _name, EWCGGuildJoinLimit _joinLimit)
    {
        lock (_world.lockObj)
        {
            Account master = _world.createAccount(_masterName, "secret");
            Guild guild = new Guild();
            guild.guildId = _world.nextSerial();
            guild.name = _name;
            guild.icon = 1;
            guild.national = 1;
            guild.joinLimit = (int)_joinLimit;
            guild.setPost(master.uid, (int)EWCGGuildPost.MASTER);
            master.guildId = guild.guildId;
            _world.guilds[guild.guildId] = guild;
            return guild;
        }
    }

    /// <summary>
    /// Once the client has joined its chat room (after the player's data it asks the game server
    /// for the chat server), the main view's chat button; gives the chat window.
    /// </summary>
    static WCGGGUIMonoChat _openChat(GameRun _game)
    {
        _game.runUntil(() => LANRARIAChatInfo.instance.isInited());
        GameRun.tap(WCGGGUIWndMainChat.instance.wnd.btnOpen);
        _game.runUntil(() => WCGGUIWndChat.instance.isShow);
        return WCGGUIWndChat.instance.wnd;
    }
}
