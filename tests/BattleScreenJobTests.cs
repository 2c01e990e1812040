using GarvaFen;
using OBLANOR.p002_MatchOp;
using OBLANOR.p010_BattleOp;
using UnityEngine;
using UnityEngine.EventSystems;
using WCG.Servers;
using Xunit;
using ZALSALIO.p002_MatchOp;
using ZALSALIO.p010_BattleOp;
using Peer = CustomBattleJobTests.Peer;

/// <summary>
/// The battle screen's jobs from the program's start (GameRun), in a ranked battle against a
/// second account (a client at the protocol level, Peer) that the server matches with the player,
/// or beside it in a 2v2 team: the communication window's quick messages and emotes, the mini
/// map's remarks, the camp's shared building, the team skill and the hero's skill, a hero killed
/// in a fight and relived, the technology tree, the auto resurrect switch and AI hosting; each
/// operation relayed to both players.
/// </summary>
[Collection("EngineLoop")]
public class BattleScreenJobTests
{
    /// <summary>
    /// The top bar's communication button opens the window on its quick messages (the ones the
    /// player keeps, quick message 1): tapping one sends it, the server relays it to both players
    /// and the player's own notice shows it; its emotes tab sends the race's emote 1, which shows
    /// on the player's side of the screen. The auto resurrect bar's button turns it on.
    /// </summary>
    [Fact]
    public void QuickMessageAndEmoteReachBothPlayers()
    {
        GameRun.play(_game =>
        {
            using (Peer peer = _enterRankedBattle(_game, "talker"))
            {
                WCGBattleMgr battle = _AWCGGStageBattle.instance.BattleMgr;
                GameRun.tap(WCGGGUIWndBattleTopBar.instance.wnd.monoCommunication.btnSelect);
                _game.runUntil(() => GameRun.isShown(WCGGGUIWndBattleCommunication.instance.wnd));
                GameRun.tap(GameRun.shownCells(WCGGGUIWndBattleCommunication.instance.wnd.monoQuickMessageGrid)[0].btnSelect);
                ZALSALIO_010_039_OnBattleQuickMessage message = peer.waitFor<ZALSALIO_010_039_OnBattleQuickMessage>(_game);
                Assert.Equal(1, message.getMessageId());
                Assert.Equal(battle.SelfTeam.GroupObj.id, message.getGroupId());
                string text = WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*quick_message_1");
                _game.runUntil(() => System.Array.Exists(WCGGGUIWndBattleQuickMessageNotice.instance.wnd.monoMessageGrid.GetComponentsInChildren<WCGGGUIMonoBattleQuickMessageNoticeItem>(), _i => text == _i.txtMessage.text));
                Assert.False(GameRun.isShown(WCGGGUIWndBattleCommunication.instance.wnd));

                // Once the top bar's cooldown is over, the emotes' tab: the emote reaches the rival
                // and shows on the player's side; the rival's own emote shows on the other side.
                _game.runUntil(() => !WCGGGUIWndBattleTopBar.instance.wnd.btnCDTip.activeSelf);
                GameRun.tap(WCGGGUIWndBattleTopBar.instance.wnd.monoCommunication.btnSelect);
                _game.runUntil(() => GameRun.isShown(WCGGGUIWndBattleCommunication.instance.wnd));
                GameRun.tap(WCGGGUIWndBattleCommunication.instance.wnd.monoTabList[1].monoTab.btnSelect);
                GameRun.tap(GameRun.shownCells(WCGGGUIWndBattleCommunication.instance.wnd.monoFaceWnd.monoFaceGrid)[0].btnSelect);
                Assert.Equal(1, peer.waitFor<ZALSALIO_010_035_SendBattleFace>(_game).getFaceId());
                WCGGGUIMonoBattleFace faces = WCGGGUIWndBattleFace.instance.wnd;
                _game.runUntil(() => 1 == faces.monoSelfCampFaceList[0].rectFace.childCount);
                OBLANOR_010_035_SendBattleFace face = new OBLANOR_010_035_SendBattleFace();
                face.setFaceId(1);
                face.setClientOpSerialize(1);
                peer.send(face);
                _game.runUntil(() => 1 == faces.monoEnemyCampFaceList[0].rectFace.childCount);

                // The auto resurrect bar's button turns raising killed soldiers again on.
                WCGGGUIMonoBattleAutoResurrectActorBar resurrect = WCGGGUIWndBattleAutoResurrectActorBar.instance.wnd;
                Assert.True(GameRun.isShown(resurrect) && !resurrect.openAutoResurrectActorTge.isOn);
                GameRun.tap(resurrect.autoResurrectActorBtn);
                Assert.True(battle.isAutoResurrectActor && resurrect.openAutoResurrectActorTge.isOn);
            }
        });
    }

    /// <summary>
    /// In a 2v2 battle, the player's team mate ("captain", a second account) set up the team and
    /// invited the player. The mini map's attack remark, tapped, then a tap on the mini map: the
    /// remark is put there, relayed to both players, and the player's mini map shows it. The
    /// camp's shared building's operation, started and cancelled from its grid, reaches both. The
    /// ally's population panel shows its population, which its soldier ordered raises; a drag on
    /// the mini map tells the ally the player's view, and the ally's view told shows its box on
    /// the mini map. The team's battle, surrendered, is replayed from its settlement with a team
    /// battle's window.
    /// </summary>
    [Fact]
    public void MapRemarkAndSharedOperationReachTheTeamMate()
    {
        GameRun.play(_game =>
        {
            Account captain = _game.createAccountWithLineup("captain", false);
            Account recruit = _game.createAccountWithLineup("recruit", false);
            _game.login("recruit");
            using (Peer peer = Peer.login(_game, captain))
            {
                MatchJobTests._readyAndStart(peer, MatchJobTests._joinPeersTeam(_game, peer, recruit));
                WCGBattleMgr battle = MatchJobTests._acceptAndFight(_game, peer);

                WCGGGUIMonoBattle screen = WCGGGUIWndBattle.instance.wnd;
                System.Func<bool> remarkShown = () => System.Array.Exists(screen.miniMap.remarkParentGo.GetComponentsInChildren<WCGGGUIMonoBattleMiniMapRemark>(), _r => 1f == _r.transform.localScale.x);
                Assert.False(remarkShown());
                GameRun.tap(screen.monoMapRemarkList[1].btnSelect);
                GameRun.tap(screen.miniMap.miniMapRawImage.gameObject);
                ZALSALIO_010_029_MapRemark remark = peer.waitFor<ZALSALIO_010_029_MapRemark>(_game);
                Assert.Equal((int)EWCGMapRemark.ATTACK, remark.getRemarkType());
                Assert.Equal(battle.SelfTeam.GroupObj.id, remark.getGroupId());
                _game.runUntil(remarkShown);

                // The camp's shared building offers its operation on its grid: tapped, it is
                // relayed to both players, and the building is the player's while it runs; its
                // progress bar's cancel, relayed too, gives it back to the camp.
                WCGBattleTeam shareTeam = battle.SelfTeam.campInfo.ShareTeam;
                WCGActorLogic shared = shareTeam.ActorMgr.getFirstActor(100501);
                WCGGGUIMonoActorOperationItem operation = null;
                _game.runUntil(() => null != (operation = _findPart<WCGGGUIMonoActorOperationItem>(WCGGGUIWndBlood.instance.wnd.operationGridParentGo, _i => true)));
                GameRun.tap(operation.btnOperation);
                ZALSALIO_010_033_DoShareActorOperation started = peer.waitFor<ZALSALIO_010_033_DoShareActorOperation>(_game);
                Assert.Equal(shared.Sid, started.getActorSerialize());
                Assert.Equal(battle.SelfTeam.GroupObj.id, started.getGroupId());
                _game.runUntil(() => shared.OperationInfo.isOpIng && battle.SelfTeam == shared.BelongTeam);
                WCGGGUIMonoOperationProgress progress = null;
                _game.runUntil(() => null != (progress = _findPart<WCGGGUIMonoOperationProgress>(WCGGGUIWndBlood.instance.wnd.operationProgressParentGo, _p => _p.cancel.activeSelf)));
                GameRun.tap(progress.cancel);
                Assert.Equal(shared.Sid, peer.waitFor<ZALSALIO_010_034_CancelShareActorOperation>(_game).getActorSerialize());
                _game.runUntil(() => !shared.OperationInfo.isOpIng && shareTeam == shared.BelongTeam);

                // The ally's population, 0, becomes 1 once it puts up its barracks and orders a
                // soldier there.
                UnityEngine.UI.Text allyPopulation = _findPart<WCGGGUIMonoBattleFriendPopulationPrefab>(WCGGGUIWndBattleFriendPopulationBar.instance.wnd, _p => true).populationText;
                Assert.True(allyPopulation.gameObject.activeInHierarchy && "0" == allyPopulation.text);
                OBLANOR_010_011_PutPreBuilding barracks = new OBLANOR_010_011_PutPreBuilding();
                barracks.setActorId(100101);
                barracks.setPutX(8);
                barracks.setPutY(8);
                barracks.setClientOpSerialize(1);
                peer.send(barracks);
                OBLANOR_010_015_AddProduceActor order = new OBLANOR_010_015_AddProduceActor();
                order.setActorId(100101);
                order.setNum(1);
                order.setClientOpSerialize(2);
                peer.send(order);
                _game.runUntil(() => "1" == allyPopulation.text);

                // A drag on the mini map moves the player's view, which the ally is told; the
                // ally's view, told to the player, shows as its box on the mini map.
                GameObject miniMap = screen.miniMap.miniMapRawImage.gameObject;
                RectTransform view = (RectTransform)screen.miniMap.transform.Find("minimap_view(Clone)");
                _game.drag(miniMap, GameRun.screenPoint(miniMap) + new Vector2(30, 10));
                peer.waitFor<ZALSALIO_010_038_RetSyncView>(_game, _m => battle.SelfTeam.GroupObj.id == _m.getGroupid() && (int)view.anchoredPosition.x == _m.getCenterX() && (int)view.anchoredPosition.y == _m.getCenterZ());
                OBLANOR_010_038_ReqSyncView allyView = new OBLANOR_010_038_ReqSyncView();
                allyView.setGroupid(1);
                allyView.setScale(1);
                peer.send(allyView);
                Transform allyBox = null;
                _game.runUntil(() => null != (allyBox = screen.miniMap.transform.Find("minimap_friend_view(Clone)")));
                allyView.setCenterX(-20);
                allyView.setCenterZ(15);
                peer.send(allyView);
                _game.runUntil(() => new Vector2(-20, 15) == ((RectTransform)allyBox).anchoredPosition);

                // The player's surrender, which its mate accepts, loses the battle; the
                // settlement's replay plays it again, with the team window of a team battle.
                MatchJobTests._surrenderAccepted(_game, peer);
                BattleJobTests._toTheSettlementPlayers(_game);
                GameRun.tap(WCGGGUIWndBattleSettlementOpponent.instance.wnd.btnReplay);
                _game.runUntil(() => _AWCGGStageBattle.instance is WCGGStageBattleReplay && GameRun.isShown(WCGGGUIWndReplayOpponentTeam3V3.instance.wnd), 60);
            }
        });
    }

    /// <summary>
    /// The battle bar's team skill (the race's, which the ranked dungeon offers): a long press
    /// shows its tooltip; dropped on the drag's cancel area it is not used; dragged from the bar
    /// onto a cell, it is used there: the server relays it to both players, and the skill summons
    /// its soldier there for the player's team.
    /// </summary>
    [Fact]
    public void TeamSkillDraggedOntoTheMapIsUsedOnThatCell()
    {
        GameRun.play(_game =>
        {
            using (Peer peer = _enterRankedBattle(_game, "caster"))
            {
                WCGBattleMgr battle = _AWCGGStageBattle.instance.BattleMgr;
                WCGGGUIMonoTeamSkillGridItem skill = GameRun.shownCells(WCGGGUIWndBattleBar.instance.wnd.monoSkillGridByType[0])[0];
                // A long press shows the skill's tooltip.
                _longPress(_game, skill.btnSkill, () => GameRun.isShown(WCGGGUIWndTeamSkillToolTip.instance.wnd));
                Assert.Equal(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*team_skill_1"), WCGGGUIWndTeamSkillToolTip.instance.wnd.txtName.text);

                // Dropped on the cancel area, it is not used (the first use relayed is the next).
                _game.drag(skill.btnSkill, GameRun.screenPoint(WCGGGUIWndBattleDragCancel.instance.wnd.teamSkillCancelItem.cancelRect.gameObject));
                _game.drag(skill.btnSkill, GameRun.screenPoint(18, 22));
                ZALSALIO_010_026_UseTeamSkillToPos used = peer.waitFor<ZALSALIO_010_026_UseTeamSkillToPos>(_game);
                Assert.Equal(1, used.getSkillId());
                Assert.Equal(18, used.getX());
                Assert.Equal(22, used.getY());
                Assert.Equal(battle.SelfTeam.GroupObj.id, used.getGroupId());
                _game.runUntil(() => null != _soldierAt(battle, used.getX(), used.getY()));
                Assert.Same(battle.SelfTeam, _soldierAt(battle, used.getX(), used.getY()).BelongTeam);
            }
        });
    }

    /// <summary>
    /// The barracks, dragged from the bar onto the player's half, and a soldier raised there: the
    /// technology button opens the tree, whose soldier row offers the barracks' training. Tapped
    /// and confirmed, the barracks starts it (relayed to both players); its progress bar's cancel
    /// stops it (relayed too); started again, it is done 3 s later, and the tree shows it done.
    /// </summary>
    [Fact]
    public void TechnologyIsStartedCancelledAndDoneFromTheTree()
    {
        GameRun.play(_game =>
        {
            using (Peer peer = _enterRankedBattle(_game, "scholar"))
            {
                WCGBattleMgr battle = _AWCGGStageBattle.instance.BattleMgr;
                WCGGGUIWndBattleBar bar = WCGGGUIWndBattleBar.instance;
                _game.runUntil(() => null != bar.BuildingSubWnd && null != bar.BuildingSubWnd.getItemWithID(100301));
                _game.drag(bar.BuildingSubWnd.getItemWithID(100301).wnd.dragOpGo, GameRun.screenPoint(24, 20));
                WCGActorCardMgr.CardProduce soldiers = battle.SelfTeam.CardMgr.GetProduce(100101);
                _game.runUntil(() => null != soldiers.ConditionActor && null != bar.ArmsSubWnd.getItemWithActorRef(100101));
                WCGActorLogic barracks = soldiers.ConditionActor;
                WCGGGUIMonoBattleGridActorItem soldierCard = bar.ArmsSubWnd.getItemWithActorRef(100101).wnd;
                GameRun.tap(soldierCard.btnMore);
                _game.runUntil(() => 1 == soldiers.ViewHaveCount);
                // A long press on the soldier's card shows the card's tooltip.
                _longPress(_game, soldierCard.btnSelect, () => GameRun.isShown(WCGGGUIWndActorToolTip.instance.wnd));

                WCGGGUIMonoCommonTechnologyItem training = _openTraining(_game);
                GameRun.tap(WCGGGUIWndBattleTechnologyTrees.instance.wnd.operatorObjInfo.btn_confirm);
                ZALSALIO_010_013_DoActorOperation started = peer.waitFor<ZALSALIO_010_013_DoActorOperation>(_game);
                Assert.Equal(2, started.getOperationId());
                Assert.Equal(barracks.Sid, started.getActorSerialize());
                _game.runUntil(() => barracks.OperationInfo.isOpIng);

                WCGGGUIMonoOperationProgress progress = null;
                _game.runUntil(() => null != (progress = _findPart<WCGGGUIMonoOperationProgress>(WCGGGUIWndBlood.instance.wnd.operationProgressParentGo, _p => _p.cancel.activeSelf)));
                GameRun.tap(progress.cancel);
                Assert.Equal(2, peer.waitFor<ZALSALIO_010_014_CancelActorOperation>(_game).getOperationId());
                _game.runUntil(() => !barracks.OperationInfo.isOpIng);

                _openTraining(_game);
                GameRun.tap(WCGGGUIWndBattleTechnologyTrees.instance.wnd.operatorObjInfo.btn_confirm);
                peer.waitFor<ZALSALIO_010_013_DoActorOperation>(_game);
                _game.runUntil(() => 1 == barracks.aiValueMgr.getAIValue(1));
                WCGGGUIMonoBattleTechnologyOperatorObjInfo panel = WCGGGUIWndBattleTechnologyTrees.instance.wnd.operatorObjInfo;
                _openTraining(_game);
                Assert.True(panel.operationCompleteShowGoList[0].activeSelf);
                Assert.False(panel.btn_confirm.activeSelf);
            }
        });
    }

    /// <summary>
    /// The barracks, dragged from the bar onto the player's half, offers no operations until it is
    /// selected: a tap on it on the map selects it, and its operation grid shows its two
    /// operations; the training, tapped there, is relayed to both players and done 3 s later. A
    /// tap on the rival's barracks selects it, but the rival's unit offers the player none of its
    /// operations; a tap on empty ground selects nothing.
    /// </summary>
    [Fact]
    public void BarracksTappedOnTheMapOffersItsOperations()
    {
        GameRun.play(_game =>
        {
            using (Peer peer = _enterRankedBattle(_game, "commander"))
            {
                WCGBattleMgr battle = _AWCGGStageBattle.instance.BattleMgr;
                WCGActorLogicMgr selfActorMgr = battle.SelfTeam.ActorMgr;
                _game.drag(WCGGGUIWndBattleBar.instance.BuildingSubWnd.getItemWithID(100301).wnd.dragOpGo, GameRun.screenPoint(24, 20));
                OBLANOR_010_011_PutPreBuilding rivalBuilds = new OBLANOR_010_011_PutPreBuilding();
                rivalBuilds.setActorId(100101);
                rivalBuilds.setPutX(8);
                rivalBuilds.setPutY(8);
                rivalBuilds.setClientOpSerialize(1);
                peer.send(rivalBuilds);
                _game.runUntil(() => null != selfActorMgr.getFirstActor(100301) && null != battle.GetTeam(1).ActorMgr.getFirstActor(100301));
                WCGActorLogic barracks = selfActorMgr.getFirstActor(100301);
                System.Func<WCGGGUIMonoActorOperationItem[]> operations = () => WCGGGUIWndBlood.instance.wnd.operationGridParentGo.GetComponentsInChildren<WCGGGUIMonoActorOperationItem>();
                _game.runFor(0.5);
                Assert.Empty(operations());

                _game.tap(24, 20);
                Assert.Same(barracks, selfActorMgr.SelectActorLogic);
                _game.runUntil(() => 2 == operations().Length);
                GameRun.tap(operations()[1].btnOperation);
                ZALSALIO_010_013_DoActorOperation started = peer.waitFor<ZALSALIO_010_013_DoActorOperation>(_game);
                Assert.Equal(2, started.getOperationId());
                Assert.Equal(barracks.Sid, started.getActorSerialize());
                _game.runUntil(() => 1 == barracks.aiValueMgr.getAIValue(1));

                _game.tap(8, 8);
                Assert.Same(battle.GetTeam(1).ActorMgr.getFirstActor(100301), selfActorMgr.SelectActorLogic);
                _game.runFor(0.5);
                Assert.Empty(operations());
                _game.tap(16, 16);
                Assert.Null(selfActorMgr.SelectActorLogic);
            }
        });
    }

    /// <summary>
    /// The hero card, dragged onto the player's half, puts up the barracks the hero waits in, and
    /// dragged out again sends the hero out. Its skill button, dragged, aims the hero's active
    /// skill at a cell near the hero: the cast is relayed to both players, and the hero casts it
    /// (its skill is cooling down after).
    /// </summary>
    [Fact]
    public void HeroSkillIsCastOnACell()
    {
        GameRun.play(_game =>
        {
            using (Peer peer = _enterRankedBattle(_game, "warlord"))
            {
                WCGBattleMgr battle = _AWCGGStageBattle.instance.BattleMgr;
                WCGActorHeroMgr.WCGActorHeroInfo hero = battle.SelfTeam.heroMgr[0];
                WCGGGUIMonoBattleGridHeroItem heroCard = _putUpHero(_game, 24, 20);
                _game.drag(heroCard.dragOpGo, GameRun.screenPoint(20, 18));
                _game.runUntil(() => EWCGHeroState.DISPATCHED == hero.heroState);
                // The deployment's news (which drops a skill being aimed) reaches the screen first.
                _game.runFor(0.5);

                WCGActorUseSkillInfo skill = hero.actorLogic.SkillMgr.getUseSkillInfo(1001);
                _game.runUntil(() => skill.canUseHeroSkill());
                _game.drag(heroCard.btnUseSkill, GameRun.screenPoint(heroCard.btnUseSkill) + new Vector2(150, 0));
                ZALSALIO_010_030_UseHeroSkillToPos cast = peer.waitFor<ZALSALIO_010_030_UseHeroSkillToPos>(_game);
                Assert.Equal(1001, cast.getSkillId());
                Assert.Equal(hero.actorLogic.Sid, cast.getHeroSid());
                _game.runUntil(() => !skill.canUseHeroSkill());
            }
        });
    }

    /// <summary>
    /// The hero card puts up the player's barracks and hero; the rival puts up its own, its hero
    /// waiting there, and summons its team skill's soldier beside it. The player's hero, sent out,
    /// fights them (a tap on the mini map beside the tip its hits show moves the view to the point
    /// tapped): it kills the soldier and falls to the rival's hero. The card offers its relive
    /// at once (its relive time is 30 s): tapped, the relive is relayed to both players, and the
    /// hero stands in its barracks again.
    /// </summary>
    [Fact]
    public void HeroKilledInAFightIsRelivedFromItsCard()
    {
        GameRun.play(_game =>
        {
            using (Peer peer = _enterRankedBattle(_game, "veteran"))
            {
                WCGBattleMgr battle = _AWCGGStageBattle.instance.BattleMgr;
                WCGActorHeroMgr.WCGActorHeroInfo hero = battle.SelfTeam.heroMgr[0];
                WCGGGUIMonoBattleGridHeroItem heroCard = _putUpHero(_game, 24, 24);

                WCGActorHeroMgr.WCGActorHeroInfo rivalHero = battle.GetTeam(1).heroMgr[0];
                OBLANOR_010_019_PutHeroBuilding barracks = new OBLANOR_010_019_PutHeroBuilding();
                barracks.setHeroId(100201);
                barracks.setPutX(8);
                barracks.setPutY(8);
                barracks.setClientOpSerialize(1);
                peer.send(barracks);
                _game.runUntil(() => null != rivalHero.actorLogic);
                OBLANOR_010_026_UseTeamSkillToPos summon = new OBLANOR_010_026_UseTeamSkillToPos();
                summon.setSkillId(1);
                summon.setX(10);
                summon.setY(10);
                summon.setClientOpSerialize(2);
                peer.send(summon);
                WCGActorLogic rivalSoldier = null;
                _game.runUntil(() => null != (rivalSoldier = _soldierAt(battle, 10, 10)));
                _game.drag(heroCard.dragOpGo, GameRun.screenPoint(12, 17));

                // The hero, hit, shows a trigger tip on the mini map, whose prefab makes it no jump
                // region: a tap on the mini map beside it moves the view to the point tapped.
                WCGGGUIMonoBattleMiniMap miniMap = WCGGGUIWndBattle.instance.wnd.miniMap;
                WCGGGUIMonoBattleTriggerTip tip = null;
                _game.runUntil(() => null != (tip = _findPart<WCGGGUIMonoBattleTriggerTip>(miniMap.battleTriggerTipParent, _t => 1f == _t.transform.localScale.x)));
                PointerEventData press = new PointerEventData(null) { position = GameRun.screenPoint(tip.gameObject) + new Vector2(20, 0) };
                ALUGUIEventTriggerListener listener = miniMap.miniMapRawImage.GetComponent<ALUGUIEventTriggerListener>();
                listener.OnPointerDown(press);
                listener.OnPointerUp(press);
                listener.OnPointerClick(press);
                _game.runFor(0.2);
                Assert.Equal(WCGGGUIWndBattle.instance.miniMap.getBattleReamrkWorldPos(press.position).x, WCGCameraController.instance.controlCamera.transform.position.x, 1);
                _game.runUntil(() => EWCGHeroState.RELIVE_ING == hero.heroState);
                Assert.True(rivalSoldier.IsDeath());
                Assert.False(rivalHero.actorLogic.IsDeath());

                GameRun.tap(heroCard.btnReliveNow);
                Assert.Equal(100201, peer.waitFor<ZALSALIO_010_021_ReliveHeroNow>(_game).getHeroActorId());
                _game.runUntil(() => EWCGHeroState.CAN_DISPATCH == hero.heroState && null != hero.actorLogic);
                Assert.Same(hero.condition, battle.SelfTeam.ActorMgr.getFirstActor(100301));
            }
        });
    }

    /// <summary>
    /// The hero card, once the bar shows it, dragged onto that cell of the player's half: it puts up
    /// the barracks the hero waits in; gives the card.
    /// </summary>
    static WCGGGUIMonoBattleGridHeroItem _putUpHero(GameRun _game, int _x, int _z)
    {
        WCGGGUIWndBattleBar bar = WCGGGUIWndBattleBar.instance;
        _game.runUntil(() => null != bar.HeroSubWnd && null != bar.HeroSubWnd.getItemWithID(100301));
        WCGGGUIMonoBattleGridHeroItem heroCard = bar.HeroSubWnd.getItemWithID(100301).wnd;
        WCGActorHeroMgr.WCGActorHeroInfo hero = _AWCGGStageBattle.instance.BattleMgr.SelfTeam.heroMgr[0];
        _game.drag(heroCard.dragOpGo, GameRun.screenPoint(_x, _z));
        _game.runUntil(() => null != hero.actorLogic);
        _game.runFor(0.5);
        return heroCard;
    }

    /// <summary>
    /// The technology button opens the tree on its first tab; the soldier's row's training is
    /// tapped: the operation's panel shows it.
    /// </summary>
    static WCGGGUIMonoCommonTechnologyItem _openTraining(GameRun _game)
    {
        GameRun.tap(WCGGGUIWndBattleRecOperationBar.instance.wnd.technologyTreesBtn);
        WCGGGUIMonoBattleTechnologyTrees tree = WCGGGUIWndBattleTechnologyTrees.instance.wnd;
        _game.runUntil(() => GameRun.isShown(tree));
        WCGGGUIMonoCommonTechnologyItem training = GameRun.shownCells(GameRun.shownCells(tree.technologyGrid)[1].technologyItemsGrid)[1];
        Assert.Equal("#*operation_2", training.NameText.text);
        GameRun.tap(training.selectBtn);
        _game.runUntil(() => GameRun.isShown(tree.operatorObjInfo));
        return training;
    }

    /// <summary>
    /// A player whose client stops sending (the game runs no frames, as an app sent to the
    /// background) is put under AI control by the server: back, the player's client shows the AI
    /// hosting window, and the rival hears of it; the window's button leaves AI control, for both.
    /// </summary>
    [Fact]
    public void SilentPlayerIsHostedByTheAIUntilItLeaves()
    {
        GameRun.play(_game =>
        {
            using (Peer peer = _enterRankedBattle(_game, "sleeper"))
            {
                int group = _AWCGGStageBattle.instance.BattleMgr.SelfTeam.GroupObj.id;
                lock (_game.servers.world.lockObj)
                    _game.servers.world.gameServer.matchOps.data.aiHostingSec = 2;
                System.Threading.Thread.Sleep(2500);
                Assert.Equal(1, peer.waitFor<ZALSALIO_010_040_OnBattleAIHosting>(_game, _m => group == _m.getGroupId()).getAiHosting());
                _game.runUntil(() => GameRun.isShown(WCGGGUIWndAiHosting.instance.wnd));
                Assert.True(_AWCGGStageBattle.instance.BattleMgr.SelfTeam.Player.IsAiControl);

                GameRun.tap(WCGGGUIWndAiHosting.instance.wnd.quiteAIHostingBtn);
                Assert.Equal(0, peer.waitFor<ZALSALIO_010_040_OnBattleAIHosting>(_game, _m => group == _m.getGroupId()).getAiHosting());
                _game.runUntil(() => !GameRun.isShown(WCGGGUIWndAiHosting.instance.wnd));
                Assert.False(_AWCGGStageBattle.instance.BattleMgr.SelfTeam.Player.IsAiControl);
            }
        });
    }

    /// <summary>
    /// The first part of that kind under the parent (the units' grids or bars) that _match takes,
    /// or null.
    /// </summary>
    static T _findPart<T>(Component _parent, System.Predicate<T> _match) where T : Component
    {
        return System.Array.Find(_parent.GetComponentsInChildren<T>(), _match);
    }

    /// <summary>
    /// Soldier 100101 standing at that cell, or null.
    /// </summary>
    static WCGActorLogic _soldierAt(WCGBattleMgr _battle, int _x, int _z)
    {
        System.Collections.Generic.List<WCGActorLogic> actors = new System.Collections.Generic.List<WCGActorLogic>();
        _battle.GetActorList(actors);
        return actors.Find(_a => 100101 == _a.ActorRef.id && _x == _a.CenterPos.x && _z == _a.CenterPos.z);
    }

    /// <summary>
    /// A finger held on the object until _shown holds (a long press), then lifted.
    /// </summary>
    static void _longPress(GameRun _game, GameObject _go, System.Func<bool> _shown)
    {
        ALUGUIEventTriggerListener listener = _go.GetComponent<ALUGUIEventTriggerListener>();
        listener.OnPointerDown(new PointerEventData(null));
        _game.runUntil(_shown);
        listener.OnPointerUp(new PointerEventData(null));
    }

    /// <summary>
    /// A second account ("rival", as its client would) and the player (with a saved lineup) both
    /// search the ranked 1v1 match: the server puts them in one room; both accept it, and the
    /// battle starts for both.
    /// </summary>
    static Peer _enterRankedBattle(GameRun _game, string _name)
    {
        _game.createAccountWithLineup(_name, true);
        lock (_game.servers.world.lockObj)
            _game.account(_name).battleQuickMessages.Add(1);
        _game.login(_name);
        return _fightRanked(_game);
    }

    /// <summary>
    /// From the main scene, as _enterRankedBattle: the rival and the player logged in search the
    /// ranked match and fight.
    /// </summary>
    internal static Peer _fightRanked(GameRun _game)
    {
        Peer peer = Peer.login(_game, _game.createAccountWithLineup("rival", true));
        OBLANOR_002_001_ReqStartNormalMatch search = new OBLANOR_002_001_ReqStartNormalMatch();
        search.setMatchType((int)EWCGMatchingType.LABER_1VS1);
        peer.send(search);
        peer.waitFor<ZALSALIO_002_004_RetActionState>(_game, _m => (int)EWCGUserState.SEARCHING == _m.getActionState());
        MatchJobTests._searchRanked(_game);
        Assert.False(MatchJobTests._acceptAndFight(_game, peer).BattleInfo.GetPlayer(1).IsAi);
        return peer;
    }
}
