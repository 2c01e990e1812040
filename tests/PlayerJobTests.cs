using System.Collections.Generic;
using GarvaFen;
using WCG.Servers;
using Xunit;

/// <summary>
/// The player's own jobs from the program's start (GameRun): the player's details from the main
/// window's head icon with their tabs, the rename, the head icon and its frame, the gift code; the
/// settings' language, account bind and share; the marquee of the server's system notices.
/// </summary>
[Collection("EngineLoop")]
public class PlayerJobTests
{
    /// <summary>
    /// The head icon opens the details: the season record from the player's params, then the
    /// lineup tab with the saved 1v1 lineup and the race win rate tab with its ranked record.
    /// </summary>
    [Fact]
    public void DetailsShowTheRecordsAndTheLineup()
    {
        GameRun.play(_game =>
        {
            Account account = _game.createAccountWithLineup("viewer", false);
            lock (_game.servers.world.lockObj)
            {
                account.playerParams[(int)EWCGPlayerParam.TOTALVICTORY] = 3;
                account.playerParams[(int)EWCGPlayerParam.TOTALFAIL] = 1;
            }
            _game.login("viewer");
            WCGGGUIMonoPlayerDetails details = _openDetails(_game);
            Assert.Equal("4", details.seasonRecordBar.totalCount.text);
            Assert.Equal("75.0%", details.seasonRecordBar.winRate.text);
            Assert.Equal("viewer", details.topBar.playerNameText.text);
            Assert.Equal(account.uid.ToString(), details.topBar.uIdText.text);

            _tapTab(details, EPlayerDetailsTabType.LINEUP);
            WCGGGUIMonoPlayerDetailsLineupBar lineup = null;
            _game.runUntil(() => GameRun.isShown(lineup = details.subPrefabRoot.gameObject.GetComponentInChildren<WCGGGUIMonoPlayerDetailsLineupBar>(true)));
            Assert.Single(GameRun.shownCells(lineup._m_wActorGrid_1_VS_1));
            Assert.Empty(GameRun.shownCells(lineup._m_wActorGrid_3_VS_3));

            _tapTab(details, EPlayerDetailsTabType.RACE_WIN_RATE);
            WCGGGUIMonoPlayerDetailsRaceRecordBar races = null;
            _game.runUntil(() => GameRun.isShown(races = details.subPrefabRoot.gameObject.GetComponentInChildren<WCGGGUIMonoPlayerDetailsRaceRecordBar>(true)));
            Assert.False(GameRun.isShown(lineup));
            Assert.Equal("0%", races.raceItemList[0].winRate.text);
        });
    }

    /// <summary>
    /// The details' head opens the icons: the second icon the player owns is chosen and worn; on
    /// the frame tab, frame 2 is bought for its gems and worn.
    /// </summary>
    [Fact]
    public void HeadIconAndFrameAreChangedFromTheDetails()
    {
        GameRun.play(_game =>
        {
            Account account;
            lock (_game.servers.world.lockObj)
            {
                account = _game.servers.world.createAccount("wearer", "secret");
                account.icons.Add(2);
            }
            _game.login("wearer");
            WCGGGUIMonoPlayerDetails details = _openDetails(_game);
            GameRun.tap(details.topBar.playerHeadBtn);
            _game.runUntil(() => GameRun.isShown(WCGGGUIWndPlayerDetailsHead.instance.wnd));
            WCGGGUIMonoPlayerDetailsChangeHead icons = WCGGGUIWndPlayerDetailsHead.instance.wnd.changeHeadMono;
            List<WCGGGUIMonoCommonHeadIconItem> cells = GameRun.shownCells(icons.grid);
            Assert.Equal(2, cells.Count);
            Assert.True(icons.usingBtn.activeSelf);
            GameRun.tap(cells[1].btnSelect);
            GameRun.tap(icons.useHeadBtn);
            _game.runUntil(() => icons.usingBtn.activeSelf);
            lock (_game.servers.world.lockObj)
                Assert.Equal(2, account.getParam(World.PARAM_ICON));

            GameRun.tap(WCGGGUIWndPlayerDetailsHead.instance.wnd.tabList[1].clickBtn);
            WCGGGUIMonoPlayerDetailsChangeIconBgk frames = null;
            _game.runUntil(() => GameRun.isShown(frames = WCGGGUIWndPlayerDetailsHead.instance.wnd.subPrefabRoot.gameObject.GetComponentInChildren<WCGGGUIMonoPlayerDetailsChangeIconBgk>(true)));
            cells = GameRun.shownCells(frames.iconBgkGrid);
            Assert.Equal(2, cells.Count);
            GameRun.tap(cells[1].btnSelect);
            Assert.True(frames.unlockPriceBtn.gameObject.activeSelf);
            GameRun.tap(frames.unlockPriceBtn.clickBtn);
            _game.runUntil(() => WCGSingleton<WCGPGUIWndMes_TwoBtn>.instance.isShow);
            GameRun.tap(WCGSingleton<WCGPGUIWndMes_TwoBtn>.instance.wnd.rightBtn);
            _game.runUntil(() => frames.useBtn.activeSelf);
            GameRun.tap(frames.useBtn);
            _game.runUntil(() => frames.usingBtn.activeSelf);
            lock (_game.servers.world.lockObj)
            {
                Assert.Equal(2, account.getParam(World.PARAM_ICON_BGK));
                Assert.Equal(50, account.getCurrency((int)EWCGCurrency.GEM));
            }
        });
    }

    /// <summary>
    /// A head icon that this client's table lacks shows as the default head: at the ranked
    /// match's check-ready, the player's own row shows the default icon's texture.
    /// </summary>
    [Fact]
    public void HeadIconMissingFromTheTableShowsTheDefaultHead()
    {
        GameRun.play(_game =>
        {
            Account account = _game.createAccountWithLineup("wearer", false);
            lock (_game.servers.world.lockObj)
                account.playerParams[World.PARAM_ICON] = 3;
            _game.login("wearer");
            MatchJobTests._searchRanked(_game);
            _game.runUntil(() => GameRun.isShown(WCGGGUIWndMatchSearchCheckReady.instance.wnd), 60);
            List<WCGGGUIMonoCheckReadyItem> rows = null;
            _game.runUntil(() => 1 == (rows = GameRun.shownCells(WCGGGUIWndMatchSearchCheckReady.instance.wnd.selfGrid)).Count);
            _game.runUntil(() => null != rows[0].playerIcon.imgIcon.texture);
        });
    }

    /// <summary>
    /// The top bar's rename: the first is free; then each costs its gems, confirmed first, and the
    /// server refuses a taken, a too long and an empty name with its codes, taking nothing.
    /// </summary>
    [Fact]
    public void RenameIsFreeOnceThenPaidAndRefusesTakenLongAndEmptyNames()
    {
        GameRun.play(_game =>
        {
            lock (_game.servers.world.lockObj)
                _game.servers.world.createAccount("taken", "secret");
            Account account = _game.login("renamer");
            WCGGGUIMonoPlayerDetails details = _openDetails(_game);
            _rename(_game, details, "Newcomer", false);
            _game.runUntil(() => "Newcomer" == details.topBar.playerNameText.text);
            Assert.Equal("Newcomer", WCGGGUIWndPlayerInfo.instance.wnd.monoPlayerIcon.txtName.text);

            foreach ((string name, string refused) in new[] { ("taken", "That name is taken."), (new string('x', 17), "The name is too long."), (" ", "The name is empty.") })
            {
                _rename(_game, details, name, true);
                _game.runUntil(() => refused == WCGGGUIWndCenterTips.instance.wnd.txtInfoObj.text.text);
            }
            _rename(_game, details, "Veteran", true);
            _game.runUntil(() => "Veteran" == details.topBar.playerNameText.text);
            lock (_game.servers.world.lockObj)
            {
                Assert.Equal("Veteran", account.playerName);
                Assert.Equal(50, account.getCurrency((int)EWCGCurrency.GEM));
            }
        });
    }

    /// <summary>
    /// The gift code tab: a wrong code is refused, the servers' code gives its gems once and is
    /// refused as used the second time.
    /// </summary>
    [Fact]
    public void GiftCodeGivesItsGiftOnceAndWrongCodesAreRefused()
    {
        GameRun.play(_game =>
        {
            Account account = _game.login("gifted");
            WCGGGUIMonoPlayerDetails details = _openDetails(_game);
            _tapTab(details, EPlayerDetailsTabType.GIFT_KEY);
            WCGGGUIMonoPlayerDetailsGiftKeyBar bar = null;
            _game.runUntil(() => GameRun.isShown(bar = details.subPrefabRoot.gameObject.GetComponentInChildren<WCGGGUIMonoPlayerDetailsGiftKeyBar>(true)));
            foreach ((string code, string tip) in new[] { ("NOSUCHCODE", "This code is not valid."), ("WELCOME", null), ("WELCOME", "This code has been used.") })
            {
                bar.keyInputField.text = code;
                GameRun.tap(bar.exchangedBtn);
                if (null == tip)
                    _game.runUntil(() => 120 == WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(EWCGCurrency.GEM));
                else
                    _game.runUntil(() => tip == WCGGGUIWndCenterTips.instance.wnd.txtInfoObj.text.text);
            }
            lock (_game.servers.world.lockObj)
                Assert.Equal(120, account.getCurrency((int)EWCGCurrency.GEM));
        });
    }

    /// <summary>
    /// The settings' language button lists the languages; the one chosen is kept, the game logs
    /// in again and its texts read in that language.
    /// </summary>
    [Fact]
    public void LanguageChosenInTheSettingsRereadsTheTexts()
    {
        GameRun.play(_game =>
        {
            _game.login("speaker");
            Assert.Equal("English", _openSettings(_game).languageText.text);
            GameRun.tap(WCGGGUIWndSettingsBasic.instance.wnd.languageBtn);
            _game.runUntil(() => GameRun.isShown(WCGGGUIWndLanguageSelect.instance.wnd));
            List<WCGGGUIMonoCommonSelectButton> languages = GameRun.shownCells(WCGGGUIWndLanguageSelect.instance.wnd.monoGrid);
            Assert.Equal(new[] { "English", "简体中文" }, languages.ConvertAll(_l => _l.txtTogBg.text));
            GameRun.tap(languages[1].btnSelect);

            _game.runUntil(() => WCGPStageLogin.instance == ALGameStageCore.instance.curGameStage);
            Assert.Equal(EWCGLanguage.ZH_CN, WCGGameSetting.instance.getCurrentLanguage());
            _game.login("speaker");
            Assert.Equal("简体中文", _openSettings(_game).languageText.text);
        });
    }

    /// <summary>
    /// On a phone build whose login config offers the guest and a platform, a guest's settings
    /// offer the account bind: the bind window lists the platform, and binding it goes through
    /// the platform's sign-in service; the account is no longer a guest's.
    /// </summary>
    [Fact]
    public void GuestBindsItsAccountToAPlatformFromTheSettings()
    {
        GameRun.playOnDevice(_game =>
        {
            lock (_game.servers.world.lockObj)
                _game.servers.world.data.loginPlatforms = "GUEST||GOOGLE";
            // The login screen offers both; the player signs in as a guest.
            _game.runUntil(() => GameRun.isShown(WCGPGUIWndSDKLogin.instance.wnd), 60);
            GameRun.tap(GameRun.shownCells(WCGPGUIWndSDKLogin.instance.wnd.loginGrid).Find(_p => "Guest" == _p.txtName.text).btnLogin);
            _game.signIn();
            Assert.Equal(EWCGAppLoginPlatformType.GUEST, WCGSingleton<WCGSDKDataMgr>.instance.nowLoginType);

            GameRun.tap(_openSettings(_game).bindAccountBtn);
            _game.runUntil(() => GameRun.isShown(WCGGGUIWndSDKBind.instance.wnd));
            List<WCGGGUIMonoSDKBindGridItem> platforms = GameRun.shownCells(WCGGGUIWndSDKBind.instance.wnd.bindGrid);
            Assert.Single(platforms);
            GameRun.tap(platforms[0].btnLogin);
            WCGPGUIWndMes_OneBtn mes = WCGSingleton<WCGPGUIWndMes_OneBtn>.instance;
            _game.runUntil(() => GameRun.isShown(mes.wnd));
            Assert.Equal("The account is bound.", mes.wnd.textLabel.text);
            Assert.Equal(EWCGAppLoginPlatformType.GOOGLE, WCGSingleton<WCGSDKDataMgr>.instance.nowLoginType);
            Assert.False(WCGSingleton<WCGSDKBindMgr>.instance.isBindGuest());
            Assert.False(GameRun.isShown(WCGGGUIWndSDKBind.instance.wnd));
        });
    }

    /// <summary>
    /// On a phone build the arena window's share button opens the share bar with the platform's
    /// share platforms; sharing to one captures the screen and hands the picture to the platform,
    /// which records the share.
    /// </summary>
    [Fact]
    public void ShareBarSharesAScreenCaptureToAPlatform()
    {
        GameRun.playOnDevice(_game =>
        {
            _game.signIn();
            GameRun.tap(WCGGGUIWndMain.instance.wnd.equitableArenaBtn);
            _game.runUntil(() => GameRun.isShown(WCGGGUIWndEquitableArena.instance.wnd));
            GameRun.tap(WCGGGUIWndEquitableArena.instance.wnd.share.btnShare);
            _game.runUntil(() => GameRun.isShown(WCGGGUIWndCommonShareBar.instance.wnd));
            List<WCGGGUIMonoCommonShareBarItem> platforms = WCGGGUIWndCommonShareBar.instance.wnd.sharePlatformList;
            Assert.True(platforms.TrueForAll(_p => _p.gameObject.activeSelf));
            GameRun.tap(platforms[1].shareBtn);
            _game.runUntil(() => 1 == PlatformSDK.SDKShare.shares.Count);
            Assert.Equal((int)EWCGAppSharePlatformType.VK, PlatformSDK.SDKShare.shares[0].platform);
            Assert.True(System.IO.File.Exists(PlatformSDK.SDKShare.shares[0].localImageUrl));
            Assert.False(_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneShareBar>.instance.isEntered);
        });
    }

    /// <summary>
    /// The server's system notices reach the players logged in: the marquee shows the notice and
    /// scrolls it through its mask, on the main scene and in a battle.
    /// </summary>
    [Fact]
    public void MarqueeScrollsTheServersNoticeOnTheMainSceneAndInBattle()
    {
        GameRun.play(_game =>
        {
            lock (_game.servers.world.lockObj)
            {
                ZALSALIO.p001_BasicOp.ZALSALIO_001_010_RetSystemNotice notice = new ZALSALIO.p001_BasicOp.ZALSALIO_001_010_RetSystemNotice();
                notice.setClientType((int)EWCGNoticeClientType.MARQUEE);
                notice.setContent("Maintenance at {0}");
                notice.addParam("noon");
                _game.servers.world.data.systemNotices.Add(notice);
                _game.servers.world.data.systemNoticeSec = 1;
            }
            _game.createAccountWithLineup("listener", false);
            _game.login("listener");
            _waitForScrolling(_game, WCGGGUIWndHorseRaceLamp.instance);

            BattleJobTests._startRankedMatch(_game);
            _waitForScrolling(_game, WCGGGUIWndBattleHorseRaceLamp.instance);
        });
    }

    /// <summary>
    /// Runs until the marquee shows the notice moved left of where it starts.
    /// </summary>
    static void _waitForScrolling(GameRun _game, _ATWCGGGUIWndBaseRaceLamp _lamp)
    {
        _game.runUntil(() => GameRun.isShown(_lamp.wnd) && "Maintenance at noon" == _lamp.wnd.text.text && _lamp.wnd.text.rectTransform.localPosition.x < 0);
    }

    /// <summary>
    /// The top bar's settings button; gives the basic settings once shown.
    /// </summary>
    static WCGGGUIMonoSettingsBasic _openSettings(GameRun _game)
    {
        GameRun.tap(WCGGGUIWndMainTopBar.instance.wnd.settingsBtn);
        _game.runUntil(() => WCGGGUIWndSettingsBasic.instance.isShow);
        return WCGGGUIWndSettingsBasic.instance.wnd;
    }

    /// <summary>
    /// The top bar's rename button, the name typed and the confirm button, then, for a rename that
    /// costs, the payment's confirmation.
    /// </summary>
    static void _rename(GameRun _game, WCGGGUIMonoPlayerDetails _details, string _name, bool _paid)
    {
        GameRun.tap(_details.topBar.changeNameBtn);
        _game.runUntil(() => GameRun.isShown(WCGGGUIWndChangePlayerName.instance.wnd));
        WCGGGUIWndChangePlayerName.instance.wnd.userName.text = _name;
        GameRun.tap(WCGGGUIWndChangePlayerName.instance.wnd.comfirmBtn);
        if (!_paid)
            return;
        _game.runUntil(() => WCGSingleton<WCGPGUIWndMes_TwoBtn>.instance.isShow);
        GameRun.tap(WCGSingleton<WCGPGUIWndMes_TwoBtn>.instance.wnd.rightBtn);
    }

    static WCGGGUIMonoPlayerDetails _openDetails(GameRun _game)
    {
        GameRun.tap(WCGGGUIWndPlayerInfo.instance.wnd.monoPlayerIcon.IconBtn);
        _game.runUntil(() => GameRun.isShown(WCGGGUIWndPlayerDetails.instance.wnd));
        return WCGGGUIWndPlayerDetails.instance.wnd;
    }

    static void _tapTab(WCGGGUIMonoPlayerDetails _details, EPlayerDetailsTabType _type)
    {
        GameRun.tap(_details.tabList.Find(_t => _type == _t.tabType).clickBtn);
    }
}
