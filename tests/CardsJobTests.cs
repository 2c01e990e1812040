using System.Collections.Generic;
using Common;
using GarvaFen;
using UnityEngine;
using WCG.Servers;
using Xunit;

/// <summary>
/// The cards, skins, team editing, tasks and settings jobs, each from the program's start: login to
/// the main scene, the job's window, the player's taps and the server's answer; then the rules
/// they rest on: a card's state from its chips, level and the currencies, a timed skin running
/// out, the lineups the server keeps, the team editor's slots, and a task reached by its count.
/// </summary>
[Collection("EngineLoop")]
public class CardsJobTests
{
    const long SOLDIER = 100101;
    const long SOLDIER_2 = 100102;
    const long HERO = 100201;
    const long SKIN = 1001011;

    #region jobs
    [Fact]
    public void TheAtlasListsTheCardsAndACardGoesUpALevel()
    {
        GameRun.play(_cardsJob);
    }

    static void _cardsJob(GameRun _game)
    {
        Account account = _game.login("carder");

        // The left bar's atlas button: the race's soldiers (one owned, with 5 of the 2 chips
        // its upgrade needs; one locked, with 0 of the 10 that unlock it) and its hero.
        GameRun.tap(WCGGGUIWndMainLeftBar.instance.wnd.btnCardAtlas);
        _game.runUntil(() => WCGGGUIWndCardAtlas.instance.isShow);
        List<WCGGUIRaceCardData> grids = WCGGGUIWndCardAtlas.instance.wnd.monoRaceCard.raceCardGridList;
        List<WCGGGUIMonoCardAtlasItem> soldiers = GameRun.shownCells(grids[0].monoCardGrid);
        Assert.Equal(new[] { "5/2", "" }, soldiers.ConvertAll(_i => _i.txtCardProgress.text));
        Assert.Equal(new[] { "", "0/10" }, soldiers.ConvertAll(_i => _i.txtChipProgress.text));
        Assert.Single(GameRun.shownCells(grids[1].monoCardGrid));

        // Its details, and the upgrade for 2 chips and 100 silver.
        GameRun.tap(soldiers[0].btnSelect);
        _game.runUntil(() => WCGGGUIWndCardInfo.instance.isShow);
        GameRun.tap(WCGGGUIWndCardInfo.instance.wnd.btnUpgradeCard);
        _game.runUntil(() => WCGGGUIWndCardCardUpComplete.instance.isShow);
        WCGCardInfo card = WCGSingleton<WCGCardInfoMgr>.instance.getCardInfo(SOLDIER);
        Assert.Equal(2, card.cardLevel);
        Assert.Equal(3, card.chipNum);
        Assert.Equal(4900, WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(EWCGCurrency.SILVER));
        lock (_game.servers.world.lockObj)
        {
            Assert.Equal(2, account.cards[SOLDIER].getLevel());
            Assert.Equal(3, account.cards[SOLDIER].getChipNum());
            Assert.Equal(4900, account.getCurrency((int)EWCGCurrency.SILVER));
        }

        // Its button leads back to the card's details, then to the atlas; both show its next upgrade.
        GameRun.tap(WCGGGUIWndCardCardUpComplete.instance.wnd.comfirmBtn);
        _game.runUntil(() => !WCGGGUIWndCardCardUpComplete.instance.isShow && WCGGGUIWndCardInfo.instance.isShow);
        Assert.Equal("3/4", WCGGGUIWndCardInfo.instance.wnd.txtChipProgress.text);
        GameRun.tap(WCGGGUIWndCardInfo.instance.wnd.btnClose);
        _game.runUntil(() => !WCGGGUIWndCardInfo.instance.isShow && WCGGGUIWndCardAtlas.instance.isShow);
        Assert.Equal("3/4", soldiers[0].txtCardProgress.text);
    }

    [Fact]
    public void TheCardDetailsShowTheSkillTheBuildingAndTheNextCard()
    {
        GameRun.play(_cardDetailsJob);
    }

    static void _cardDetailsJob(GameRun _game)
    {
        _game.login("reader");
        _openCardInfo(_game, 1);

        // The hero's active skill, and its detail.
        WCGGGUIMonoCardInfoSkill skill = WCGGGUIWndCardInfoSkill.instance.wnd;
        Assert.True(skill.activeSkill.activeSelf);
        Assert.Equal("#*skill_1001", skill.txtActiveSkill.text);
        GameRun.tap(skill.btnActiveSkill);
        _game.runUntil(() => WCGGGUIWndCardSkillDetail.instance.isShow);
        Assert.Equal("#*skill_1001", WCGGGUIWndCardSkillDetail.instance.wnd.txtSkillName.text);

        // Its hit points, and their detail.
        WCGGGUIMonoCardInfo info = WCGGGUIWndCardInfo.instance.wnd;
        WCGGGUIMonoCardPropertyItem hp = Assert.Single(GameRun.shownCells(info.monoCardBaseInfo.monoPropertyGrid));
        Assert.Equal("100", hp.txtPropValue.text);
        GameRun.tap(hp.btnIcon);
        _game.runUntil(() => WCGGGUIWndCardPropertyDetail.instance.isShow);

        // The building tab shows the barracks the hero needs; the next card keeps the tab.
        GameRun.tap(info.monoTabList[1].btnSelect);
        Assert.Equal("100301", info.monoCardBaseInfo.monoCommonHero.txtID.text);
        GameRun.tap(info.btnRight);
        _game.runFor(0.3);
        Assert.NotEqual("#*actor_100201", info.txtName.text);
        Assert.Equal("100301", info.monoCardBaseInfo.monoCommonActor.txtID.text);
    }

    [Fact]
    public void TheGrowthRoadShowsACardsDetails()
    {
        GameRun.play(_growthCardJob);
    }

    static void _growthCardJob(GameRun _game)
    {
        // The growth road's stage shows the card it gives: its name and its talent.
        _game.login("grower");
        GameRun.tap(WCGGGUIWndMainLeftBar.instance.wnd.btnAchievement);
        _game.runUntil(() => WCGGGUIWndGrowUpProgress.instance.isShow);
        // (the grid's node templates stand beside the node made from them, the last one)
        List<WCGGGUIMonoGrowUpProgressNodeItem> nodes = GameRun.shownCells(WCGGGUIWndGrowUpProgress.instance.wnd.monoNodeGrid);
        WCGGGUIMonoGrowUpProgressNodeItem stage = nodes[nodes.Count - 1];
        GameRun.tap(stage.btnShowGoToPanel);
        GameRun.tap(stage.monoGoToPanel.transParentForSmallItem.gameObject.GetComponentInChildren<WCGGGUIMonoGrowUpProgressNodeGoToPanelItem>(false).btnShowPrefab);
        _game.runUntil(() => WCGGGUIWndCardInfoSimple.instance.isShow && WCGGGUIWndCardInfoSkillSimple.instance.isShow);
        Assert.Equal("#*actor_100102", WCGGGUIWndCardInfoSimple.instance.wnd.txtName.text);
        Assert.Equal("#*skill_1002", Assert.Single(GameRun.shownCells(WCGGGUIWndCardInfoSkillSimple.instance.wnd.monoTalentGrid)).txtName.text);
    }

    [Fact]
    public void ACardsSkinsAreListedAndOneIsPutOn()
    {
        GameRun.play(_skinsJob);
    }

    static void _skinsJob(GameRun _game)
    {
        Account account = _game.login("dresser");
        _openCardInfo(_game, 0);

        // The card's skins (one held, to put on) and its own look (worn).
        List<WCGGGUIMonoCardSkinGridItem> looks = GameRun.shownCells(WCGGGUIWndCardInfo.instance.wnd.monoCardSkin.monoSkinGrid);
        Assert.Equal(new[] { "#*skin_1001011", "#*skin_1001012", "#*actor_100101" }, looks.ConvertAll(_i => _i.txtName.text));
        Assert.True(looks[0].btnUse.activeSelf);
        Assert.True(looks[2].goUsing.activeSelf);

        GameRun.tap(looks[0].btnUse);
        _game.runUntil(() => WCGSingleton<WCGCardSkinMgr>.instance.IsUsing(SKIN));
        Assert.True(looks[0].goUsing.activeSelf);
        Assert.True(looks[2].btnUse.activeSelf);
        Assert.Equal(SKIN, WCGSingleton<WCGCardSkinMgr>.instance.getSkinByActor(SOLDIER));
        lock (_game.servers.world.lockObj)
        {
            Assert.True(account.skins.Find(_s => _s.getSkinId() == SKIN).getIsUsing());
            _game.servers.world.changeCurrency(account, (int)EWCGCurrency.GEM, -50);
        }

        // The second skin costs 80 gems: with 50 the shortage is told and nothing is bought.
        _game.runUntil(() => 50 == WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(EWCGCurrency.GEM));
        GameRun.tap(looks[1].btnBuy);
        _game.runUntil(() => "Not enough gems." == WCGGGUIWndCenterTips.instance.wnd.txtInfoObj.text.text);
        Assert.False(WCGSingleton<WCGPGUIWndMes_TwoBtn>.instance.isShow);

        // With 100 it is bought once confirmed: the get window shows it and leads back to the
        // card details, where the skin is held.
        lock (_game.servers.world.lockObj)
            _game.servers.world.changeCurrency(account, (int)EWCGCurrency.GEM, 50);
        _game.runUntil(() => 100 == WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(EWCGCurrency.GEM));
        GameRun.tap(looks[1].btnBuy);
        _game.runUntil(() => WCGSingleton<WCGPGUIWndMes_TwoBtn>.instance.isShow);
        GameRun.tap(WCGSingleton<WCGPGUIWndMes_TwoBtn>.instance.wnd.rightBtn);
        _game.runUntil(() => WCGGGUIWndCardSkinGet.instance.isShow);
        Assert.Equal("#*skin_1001012", WCGGGUIWndCardSkinGet.instance.wnd.nameText.text);
        Assert.True(WCGSingleton<WCGCardSkinMgr>.instance.HasHold(1001012));
        Assert.Equal(20, WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(EWCGCurrency.GEM));
        GameRun.tap(WCGGGUIWndCardSkinGet.instance.wnd.comfirmBtn);
        _game.runUntil(() => !WCGGGUIWndCardSkinGet.instance.isShow && WCGGGUIWndCardInfo.instance.isShow);
        Assert.True(GameRun.shownCells(WCGGGUIWndCardInfo.instance.wnd.monoCardSkin.monoSkinGrid)[1].goHasHold.activeSelf);
    }

    [Fact]
    public void ATeamConfigsLineupIsChosenAndSaved()
    {
        GameRun.play(_teamJob);
    }

    static void _teamJob(GameRun _game)
    {
        Account account = _game.login("captain");

        // The atlas's team config button opens the team editor on the race's owned cards.
        GameRun.tap(WCGGGUIWndMainLeftBar.instance.wnd.btnCardAtlas);
        _game.runUntil(() => WCGGGUIWndCardAtlas.instance.isShow);
        GameRun.tap(GameRun.shownCells(WCGGGUIWndCardAtlas.instance.wnd.teamConfigBtnGrid)[0].btnSelect);
        _game.runUntil(() => WCGGGUIWndTeam.instance.isShow);
        // A finger held on a card for a second while it moves across the list is no long press:
        // the card's details do not open.
        GameObject card = _shownActors("tier1Grid")[0].btnSelect;
        _game.drag(card, GameRun.screenPoint(card) + new Vector2(0, 200), 30);
        Assert.False(_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCardInfo>.instance.isEntered);
        GameRun.tap(_shownActors("tier1Grid")[0].btnSelect);
        GameRun.tap(_shownActors("heroGrid")[0].btnSelect);
        Assert.Single(_shownActors("teamArmsGrid"));
        Assert.Single(_shownActors("teamHeroGrid"));

        // Saved: the server keeps it as team config 1's lineup of race 1000, and the atlas
        // shows again.
        Common_Lineup saved = _saveLineup(_game, account, 1, 1000);
        Assert.Equal(SOLDIER, saved.getActorList()[0].getActorId());
        Assert.Equal(HERO, saved.getHeroActorList()[0].getActorId());
        Assert.Equal(1, account.selectedTeamConfigID);
        Assert.False(WCGGGUIWndTeam.instance.isShow);
        Assert.Equal(new List<long> { SOLDIER, HERO }, WCGSingleton<LANRARIABattleTeamSetting>.instance.getTeamBattleInfo(1, 1000).getAllActorIds());
    }

    [Fact]
    public void ASecondTeamConfigKeepsALineupOfAnotherRace()
    {
        GameRun.play(_secondTeamJob);
    }

    static void _secondTeamJob(GameRun _game)
    {
        Account account = _game.login("switcher");
        GameRun.tap(WCGGGUIWndMainLeftBar.instance.wnd.btnCardAtlas);
        _game.runUntil(() => WCGGGUIWndCardAtlas.instance.isShow);
        List<WCGGGUIMonoTeamConfigItem> configs = GameRun.shownCells(WCGGGUIWndCardAtlas.instance.wnd.teamConfigBtnGrid);
        Assert.Equal(2, configs.Count);

        // Team config 2, switched to race 2000: its soldier, and no hero needed.
        GameRun.tap(configs[1].btnSelect);
        _game.runUntil(() => WCGGGUIWndTeam.instance.isShow);
        GameRun.tap(WCGGGUIWndTeam.instance.wnd.raceTabList[1].btnSelect);
        List<WCGGGUIMonoCommonActorItem> soldiers = _shownActors("tier1Grid");
        Assert.Equal("200101", Assert.Single(soldiers).txtID.text);
        GameRun.tap(soldiers[0].btnSelect);
        Common_Lineup saved = _saveLineup(_game, account, 2, 2000);
        Assert.Equal(200101, saved.getActorList()[0].getActorId());
        Assert.Equal(2, account.selectedTeamConfigID);
        Assert.Equal(2000, account.selectedRace);
        Assert.False(account.lineups.ContainsKey(new KeyValuePair<long, long>(1, 1000)));

        // Team config 1 opens on race 1000's cards again.
        GameRun.tap(configs[0].btnSelect);
        _game.runUntil(() => WCGGGUIWndTeam.instance.isShow);
        GameRun.tap(WCGGGUIWndTeam.instance.wnd.raceTabList[0].btnSelect);
        Assert.Equal("100101", _shownActors("tier1Grid")[0].txtID.text);
    }

    [Fact]
    public void ARoomSeatsChangeButtonEditsTheLineupBesideTheTeammates()
    {
        GameRun.play(_roomLineupJob);
    }

    static void _roomLineupJob(GameRun _game)
    {
        _game.createAccountWithLineup("roomer", true);
        _game.login("roomer");
        CustomBattleJobTests._createRoom(_game);
        _game.runUntil(() => GameRun.isShown(WCGGGUIWndCustomBattlePKBar.instance.wnd)
            && 1 == GameRun.shownCells(WCGGGUIWndCustomBattlePKBar.instance.wnd.team1).Count);

        // The own seat's change button: the team editor on the room's team config, beside the
        // lineups of the player's teammates (none in a one-to-one room).
        GameRun.tap(GameRun.shownCells(WCGGGUIWndCustomBattlePKBar.instance.wnd.team1)[0].teamMember.btnChange);
        _game.runUntil(() => WCGGGUIWndTeam.instance.isShow && WCGGGUIWndCommonLineupInfoBar.instance.isShow);
        Assert.Empty(GameRun.shownCells(WCGGGUIWndCommonLineupInfoBar.instance.wnd.lineupInfoGrid));
        Assert.Single(_shownActors("teamArmsGrid"));

        // Saved, the room shows again without the lineups.
        GameRun.tap(WCGGGUIWndTeam.instance.wnd.btnSave);
        _game.runUntil(() => !WCGGGUIWndTeam.instance.isShow && GameRun.isShown(WCGGGUIWndCustomBattleReady.instance.wnd));
        Assert.False(WCGGGUIWndCommonLineupInfoBar.instance.isShow);
    }

    [Fact]
    public void TheDailyTasksAreListedAndARewardIsClaimed()
    {
        GameRun.play(_tasksJob);
    }

    static void _tasksJob(GameRun _game)
    {
        Account account = _game.login("tasker");

        // The right bar's task button: task 1, done, with its reward of 100 silver.
        GameRun.tap(WCGGGUIWndMainRightBar.instance.wnd.btnTask);
        _game.runUntil(() => WCGGGUIWndDailyTask.instance.isShow);
        List<WCGGGUIMonoTaskItem> rows = GameRun.shownCells(WCGGGUIWndDailyTask.instance.wnd.monoTaskGrid);
        Assert.Single(rows);
        Assert.True(rows[0].btnGetReward.activeSelf);

        GameRun.tap(rows[0].btnGetReward);
        _game.runUntil(() => 0 == WCGSingleton<WCGTaskMgr>.instance.taskCount
            && 5100 == WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(EWCGCurrency.SILVER));
        lock (_game.servers.world.lockObj)
        {
            Assert.Empty(account.tasks);
            Assert.Equal(5100, account.getCurrency((int)EWCGCurrency.SILVER));
        }

        // The day's countdown runs out with the window open: the server's refresh starts the next.
        WCGTaskMgr tasks = WCGSingleton<WCGTaskMgr>.instance;
        tasks.setRemainRefreshTaskRefreshTime(0);
        _game.runUntil(() => tasks.leftDailyTaskRemainTime > 0);
        Assert.InRange(tasks.leftDailyTaskRemainTime, 1, 86400);
        Assert.Equal(0, tasks.getTaskRedTip());
    }

    [Fact]
    public void TheSettingsChangeAndAreSaved()
    {
        GameRun.play(_settingsJob);
    }

    static void _settingsJob(GameRun _game)
    {
        Account account = _game.login("setter");

        // The top bar's settings button opens the basic settings; the sound switch turns the
        // sound off, and the file read at the next start says so.
        GameRun.tap(WCGGGUIWndMainTopBar.instance.wnd.settingsBtn);
        _game.runUntil(() => WCGGGUIWndSettingsBasic.instance.isShow);
        Assert.True(WCGGameSetting.instance.usingAudio);
        GameRun.tap(WCGGGUIWndSettingsBasic.instance.wnd.audioSwitching.openingStateGO);
        Assert.False(WCGGameSetting.instance.usingAudio);
        Assert.Equal(0f, WCGGGUIWndSettingsBasic.instance.wnd.audioSwitching.openingStateGO.transform.localScale.x);
        WCGGameSetting.instance.init();
        Assert.False(WCGGameSetting.instance.usingAudio);
    }
    #endregion

    #region rules
    [Fact]
    public void CardStateFollowsChipsLevelAndCurrenciesAndGatesTheUpgrade()
    {
        GameRun.asNewProcess(_cardStateRule);
    }

    static void _cardStateRule()
    {
        List<string> exceptions = _initTables();
        WCGCardInfoMgr cards = WCGSingleton<WCGCardInfoMgr>.instance;
        _setSilver(50);
        cards.onGetPlayerCardInfoList(new List<ZALSALIO_PlayerCardInfo> {
            _card(SOLDIER, true, 1, 1), _card(SOLDIER_2, false, 1, 10), _card(HERO, true, 3, 0) });

        // Short of chips (2) and silver (100) for level 2; a locked card with its 10 chips can be
        // combined; level 3 has no next level.
        Assert.Equal(EWCGCradItemState.WHOLE_CARD_ALL_NOT_ENOUGH, cards.getCardInfo(SOLDIER).CardState);
        Assert.Equal(EWCGCradItemState.CHIP_CAN_COMPOSITE, cards.getCardInfo(SOLDIER_2).CardState);
        Assert.True(cards.isCardCanCombine(SOLDIER_2));
        Assert.False(cards.isCardCanUse(SOLDIER_2));
        Assert.Equal(EWCGCradItemState.FULL_LEVEL, cards.getCardInfo(HERO).CardState);
        Assert.Equal(2, cards.getRaceUnlockCardNum(1000));
        Assert.False(cards.checkHasCardCanUpdate());

        // The currencies coming in change the states at once.
        _setSilver(5000);
        Assert.Equal(EWCGCradItemState.WHOLE_CARD_CHIP_NOT_ENOUGH, cards.getCardInfo(SOLDIER).CardState);

        // The card details' upgrade button asks the server only when chips and price are there.
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCardInfo>.instance.EnterScene(cards.getCardInfo(SOLDIER));
        EngineLoop.run(10, 1f / 30f);
        Assert.True(WCGGGUIWndCardInfo.instance.isShow);
        int sent = WCGGSMsgDealer.instance.sendBackMsgCount;
        GameRun.tap(WCGGGUIWndCardInfo.instance.wnd.btnUpgradeCard);
        Assert.Equal(sent, WCGGSMsgDealer.instance.sendBackMsgCount);

        ZALSALIO.p004_AtlasOp.ZALSALIO_004_002_OnCardInfoUpdate update = new ZALSALIO.p004_AtlasOp.ZALSALIO_004_002_OnCardInfoUpdate();
        update.setCard(_card(SOLDIER, true, 1, 2));
        new WCGGSSubDealer_004_002_OnCardInfoUpdate().dealProtocol(null, new PelneVia.ALProtocolBuf(update.makePackage()));
        Assert.Equal(EWCGCradItemState.WHOLE_CARD_NOT_CARD_UP, cards.getCardInfo(SOLDIER).CardState);
        Assert.True(cards.checkHasCardCanUpdate());
        GameRun.tap(WCGGGUIWndCardInfo.instance.wnd.btnUpgradeCard);
        Assert.Equal(sent + 1, WCGGSMsgDealer.instance.sendBackMsgCount);

        _setSilver(50);
        Assert.Equal(EWCGCradItemState.WHOLE_CARD_RES_NOT_ENOUGH, cards.getCardInfo(SOLDIER).CardState);
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCardInfo>.instance.quitScene();
        Assert.Empty(exceptions);
    }

    [Fact]
    public void ATimedSkinRunsOutAndIsAskedAboutOnce()
    {
        GameRun.asNewProcess(_timedSkinRule);
    }

    static void _timedSkinRule()
    {
        List<string> exceptions = _initTables();
        WCGCardSkinMgr skins = WCGSingleton<WCGCardSkinMgr>.instance;
        ZALSALIO.p025_SkinOp.ZALSALIO_025_001_RetAllSkinInfoList list = new ZALSALIO.p025_SkinOp.ZALSALIO_025_001_RetAllSkinInfoList();
        list.getAllSkinInfos().Add(_skin(SKIN, 60, true));
        skins.RetAllSkinInfoList(list);
        Assert.True(skins.HasHold(SKIN));
        Assert.Equal(SKIN, skins.getSkinByActor(SOLDIER));
        Assert.Equal(SKIN, skins.getSkinRefByActor(SOLDIER).id);
        Assert.Equal(0, skins.getSkinByActor(HERO));
        // The card's details show its time running.
        WCGSingleton<WCGCardInfoMgr>.instance.onGetPlayerCardInfoList(new List<ZALSALIO_PlayerCardInfo> { _card(SOLDIER, true, 1, 0) });
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCardInfo>.instance.EnterScene(WCGSingleton<WCGCardInfoMgr>.instance.getCardInfo(SOLDIER));
        EngineLoop.run(10, 1f / 30f);
        WCGGGUIMonoCardSkinGridItem look = GameRun.shownCells(WCGGGUIWndCardInfo.instance.wnd.monoCardSkin.monoSkinGrid)[0];
        Assert.True(look.goRemainTime.activeSelf);

        // Its 60 seconds over, the skin is no longer held and the server is asked about it once.
        int sent = WCGGSMsgDealer.instance.sendBackMsgCount;
        EngineLoop.run(1, 61f);
        EngineLoop.run(3, 1f / 30f);
        Assert.False(skins.HasHold(SKIN));
        Assert.Equal(sent + 1, WCGGSMsgDealer.instance.sendBackMsgCount);

        // The server's answer that it is over is no new skin; the skin bought again is.
        bool isNew;
        skins.OnUpdateSkinInfo(_skinUpdate(_skin(SKIN, -2, false)), out isNew);
        Assert.False(isNew);
        Assert.False(skins.IsUsing(SKIN));
        skins.OnUpdateSkinInfo(_skinUpdate(_skin(SKIN, -1, false)), out isNew);
        Assert.True(isNew);
        Assert.Equal(-1f, skins.GetRemainTime(SKIN));
        Assert.True(skins.HasHold(SKIN));
        // Held for ever now, it stays shown as held.
        EngineLoop.run(3, 1f / 30f);
        Assert.True(look.goHasHold.activeSelf);
        Assert.False(look.goLock.activeSelf);
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCardInfo>.instance.quitScene();
        Assert.Empty(exceptions);
    }

    [Fact]
    public void TheServersLineupsFillTheTeamsAndFollowTheCards()
    {
        GameRun.asNewProcess(_lineupsRule);
    }

    static void _lineupsRule()
    {
        List<string> exceptions = _initTables();
        LANRARIABattleTeamSetting teams = WCGSingleton<LANRARIABattleTeamSetting>.instance;
        teams.reset();
        ZALSALIO.p003_NormalOp.ZALSALIO_003_006_RetQueryLineups ret = new ZALSALIO.p003_NormalOp.ZALSALIO_003_006_RetQueryLineups();
        ret.setSelectedTeamConfigID(1);
        ret.setSelectedRace(1000);
        ret.getLineups().Add(_lineupItem(99, SOLDIER_2));
        ret.getLineups().Add(_lineupItem(1, SOLDIER));
        ret.getLineups().Add(_lineupItem(2, SOLDIER));
        teams.onGetRaceTeamList(ret);

        // Config 99 is no team config of the tables: left out; the selected one is the last team.
        LANRARIABattleTeamInfo last = teams.LastRaceTeam;
        Assert.Same(teams.getTeamBattleInfo(1, 1000), last);
        Assert.Equal(new List<long> { SOLDIER, HERO }, last.getAllActorIds());

        // A card going up a level raises it in the lineup sent back, in each team config.
        teams.onActorUpdate(_card(SOLDIER, true, 2, 0));
        Assert.Equal(2, last.toData().getActorList()[0].getLvl());
        Assert.Equal(2, teams.getTeamBattleInfo(2, 1000).toData().getActorList()[0].getLvl());
        Assert.Equal(HERO, last.toData().getHeroActorList()[0].getActorId());
        Assert.Empty(exceptions);
    }

    [Fact]
    public void TheTeamEditorKeepsTheSlotsFullAndWantsAHero()
    {
        GameRun.asNewProcess(_teamEditorRule);
    }

    static void _teamEditorRule()
    {
        List<string> exceptions = _initTables();
        WCGSingleton<WCGCardInfoMgr>.instance.onGetPlayerCardInfoList(new List<ZALSALIO_PlayerCardInfo> {
            _card(SOLDIER, true, 1, 0), _card(SOLDIER_2, true, 1, 0), _card(HERO, true, 1, 0) });
        WCGSingleton<LANRARIABattleTeamSetting>.instance.reset();
        WCGSingleton<LANRARIABattleTeamSetting>.instance.onGetRaceTeamList(new ZALSALIO.p003_NormalOp.ZALSALIO_003_006_RetQueryLineups());
        List<LANRARIABattleTeamInfo> saved = new List<LANRARIABattleTeamInfo>();
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTeamEditor>.instance.EnterScene(1, null, (LANRARIABattleTeamInfo _info) => saved.Add(_info), false);
        EngineLoop.run(10, 1f / 30f);
        Assert.True(WCGGGUIWndTeam.instance.isShow);
        List<WCGGGUIMonoCommonActorItem> soldiers = _shownActors("tier1Grid");
        Assert.Equal(2, soldiers.Count);

        // Team config 1 has one unit slot: the second soldier is refused.
        GameRun.tap(soldiers[0].btnSelect);
        GameRun.tap(soldiers[1].btnSelect);
        Assert.Single(_shownActors("teamArmsGrid"));

        // It has a hero slot too: no lineup is saved without a hero.
        GameRun.tap(WCGGGUIWndTeam.instance.wnd.btnSave);
        Assert.Empty(saved);
        GameRun.tap(_shownActors("heroGrid")[0].btnSelect);
        GameRun.tap(WCGGGUIWndTeam.instance.wnd.btnSave);
        Assert.Single(saved);
        Assert.Single(saved[0].ActorIds);
        Assert.Equal(HERO, saved[0].HeroIds[0].actorID);
        Assert.Same(saved[0], WCGSingleton<LANRARIABattleTeamSetting>.instance.LastRaceTeam);
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTeamEditor>.instance.quitScene();
        Assert.Empty(exceptions);
    }

    [Fact]
    public void ATaskIsReachedByItsCount()
    {
        GameRun.asNewProcess(_taskCountRule);
    }

    static void _taskCountRule()
    {
        List<string> exceptions = _initTables();
        WCGTaskMgr tasks = WCGSingleton<WCGTaskMgr>.instance;
        tasks.init();
        ZALSALIO.p012_TaskOp.ZALSALIO_012_001_RetTaskList list = new ZALSALIO.p012_TaskOp.ZALSALIO_012_001_RetTaskList();
        list.setReaminSec(3600);
        list.getTaskInfos().Add(_task(7, 1, 0));
        list.getTaskInfos().Add(_task(8, 99, 5));
        tasks.onRetTaskList(list);

        // Task 99 is no row of the task table: left out.
        Assert.Equal(1, tasks.taskCount);
        Assert.Equal(EWCGTaskState.UNREACH, tasks.getTaskByInstanceId(7).state);
        Assert.False(tasks.checkHasReachTask());
        tasks.onTaskCounterChged(7, 1);
        Assert.Equal(EWCGTaskState.REACH, tasks.getTaskByInstanceId(7).state);
        Assert.Equal(1, tasks.getFinishTaskNum());
        tasks.onTaskRemoved(7);
        Assert.Equal(0, tasks.taskCount);
        Assert.Empty(exceptions);
    }
    #endregion

    #region tables, data and taps
    /// <summary>
    /// The engine and the game's tables, as the boot reads them; gives the list of the exceptions
    /// the game logs from then on.
    /// </summary>
    static List<string> _initTables()
    {
        List<string> exceptions = new List<string>();
        GameRun.collectExceptions(exceptions);
        GameRun.startMain();
        GameRun.loadTables();
        return exceptions;
    }

    static void _setSilver(long _value)
    {
        WCGSingleton<WCGPlayerResourceMgr>.instance.setValue(EWCGCurrency.SILVER, _value);
    }

    static ZALSALIO_PlayerCardInfo _card(long _id, bool _unlocked, int _level, int _chips)
    {
        ZALSALIO_PlayerCardInfo card = new ZALSALIO_PlayerCardInfo();
        card.setCardId(_id);
        card.setIsUnLocked(_unlocked);
        card.setLevel(_level);
        card.setChipNum(_chips);
        return card;
    }

    static ZALSALIO_Skininfo _skin(long _id, long _remainingTime, bool _isUsing)
    {
        ZALSALIO_Skininfo skin = new ZALSALIO_Skininfo();
        skin.setSkinId(_id);
        skin.setRemaniningTime(_remainingTime);
        skin.setIsUsing(_isUsing);
        return skin;
    }

    static ZALSALIO.p025_SkinOp.ZALSALIO_025_003_RetUpdateSkinInfo _skinUpdate(ZALSALIO_Skininfo _skin)
    {
        ZALSALIO.p025_SkinOp.ZALSALIO_025_003_RetUpdateSkinInfo update = new ZALSALIO.p025_SkinOp.ZALSALIO_025_003_RetUpdateSkinInfo();
        update.setSkinInfo(_skin);
        return update;
    }

    static ZALSALIO.p003_NormalOp.ZALSALIO_003_006_RetQueryLineupItem _lineupItem(long _teamConfigId, long _soldier)
    {
        Common_Lineup lineup = new Common_Lineup();
        lineup.setRaceId(1000);
        Common_ActorInfo soldier = new Common_ActorInfo();
        soldier.setActorId(_soldier);
        soldier.setLvl(1);
        lineup.getActorList().Add(soldier);
        Common_ActorInfo hero = new Common_ActorInfo();
        hero.setActorId(HERO);
        hero.setLvl(1);
        lineup.getHeroActorList().Add(hero);
        ZALSALIO.p003_NormalOp.ZALSALIO_003_006_RetQueryLineupItem item = new ZALSALIO.p003_NormalOp.ZALSALIO_003_006_RetQueryLineupItem();
        item.setSelectedTeamConfigID(_teamConfigId);
        item.setLineUp(lineup);
        return item;
    }

    static ZALSALIO_TaskInfo _task(long _instanceId, long _refId, long _counter)
    {
        ZALSALIO_TaskInfo task = new ZALSALIO_TaskInfo();
        task.setInstanceId(_instanceId);
        task.setTaskRefId(_refId);
        task.setCurCounter(_counter);
        return task;
    }

    /// <summary>
    /// The left bar's atlas button, then the first card of one of its grids (0 the units, 1 the
    /// heroes); runs until the card details and their skills show.
    /// </summary>
    static void _openCardInfo(GameRun _game, int _grid)
    {
        GameRun.tap(WCGGGUIWndMainLeftBar.instance.wnd.btnCardAtlas);
        _game.runUntil(() => WCGGGUIWndCardAtlas.instance.isShow);
        GameRun.tap(GameRun.shownCells(WCGGGUIWndCardAtlas.instance.wnd.monoRaceCard.raceCardGridList[_grid].monoCardGrid)[0].btnSelect);
        _game.runUntil(() => WCGGGUIWndCardInfo.instance.isShow && WCGGGUIWndCardInfoSkill.instance.isShow);
    }

    /// <summary>
    /// The team editor's save button; runs until the server keeps the lineup of that team config
    /// and race and the atlas shows again, and gives the lineup.
    /// </summary>
    static Common_Lineup _saveLineup(GameRun _game, Account _account, long _teamConfigId, long _raceId)
    {
        GameRun.tap(WCGGGUIWndTeam.instance.wnd.btnSave);
        Common_Lineup saved = null;
        _game.runUntil(() =>
        {
            lock (_game.servers.world.lockObj)
                _account.lineups.TryGetValue(new KeyValuePair<long, long>(_teamConfigId, _raceId), out saved);
            return null != saved && WCGGGUIWndCardAtlas.instance.isShow;
        });
        return saved;
    }

    /// <summary>
    /// The shown actor items of one of the team editor's grids.
    /// </summary>
    static List<WCGGGUIMonoCommonActorItem> _shownActors(string _gridName)
    {
        List<WCGGGUIMonoCommonActorItem> items = new List<WCGGGUIMonoCommonActorItem>();
        foreach (WCGGGUIMonoCommonActorItem item in WCGGGUIWndTeam.instance.wnd.GetComponentsInChildren<WCGGGUIMonoCommonActorItem>())
        {
            if (item.transform.parent.name == _gridName)
                items.Add(item);
        }
        return items;
    }
    #endregion
}
