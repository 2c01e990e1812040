/// <summary>
/// Main UI scene that keeps one current view type and swaps the visible main windows and addition
/// scenes to match it. Entering loads every main window through the main window manager, and that
/// load's callback marks the scene inited; _onSceneInited then shows the tips window and calls
/// _refreshView. _refreshView starts a hide round with _hideAll, which counts the hide callbacks on
/// a shared step counter and runs a view-specific show action once all of them have reported.
/// enterScene(viewType) either switches the view of a scene that is already entered or stores the
/// view and enters. Quitting resets the view to NONE, hides the main windows and quits any entered
/// addition scene.
/// </summary>
public class WCGGUISceneMain : _ATWCGBasicUIScene<WCGGUISceneMain>
{
    /// <summary>
    /// Current view; NONE before the first entry and after quitting, read by _refreshView, the
    /// viewType property and enterScene when the caller passes NONE.
    /// </summary>
    private EWCGUIViewType _m_eViewType;
    /// <summary>
    /// Counter for the hide round in progress; replaced by each _hideAll call, so it holds only the
    /// latest round.
    /// </summary>
    private GarvaFen.ALStepCounter _m_scStep;

    public WCGGUISceneMain()
    {
    }

    protected override void _onEnterScene()
    {
        // The scene counts as inited only after every main window object has loaded, so nothing in
        // _onSceneInited touches a window that isn't loaded.
        WCGGGUIMainWndMgr.instance.loadAllObj(()=>
        {
            setSceneInited();
        });
    }

    protected override void _onSceneInited()
    {
        WCGGGUIWndCenterTips.instance.showWnd();
        WCGGGUIWndHorseRaceLamp.instance.hideWnd();
        // _m_eViewType was stored by enterScene before entry, so this first refresh opens the
        // requested view rather than always the default.
        _refreshView();
    }

    protected override void _onQuitScene()
    {
        // Clearing the view here makes a later enterScene(NONE) fall through to DEFAULT instead of
        // reopening the last view.
        _m_eViewType = EWCGUIViewType.NONE;
        // These hides pass no completion callback, unlike those in _hideAll, so quitting does not
        // wait for them to finish.
        WCGGGUIWndMain.instance.hideWnd();
        WCGGGUIWndPlayerInfo.instance.hideWnd();
        WCGGGUIWndMainTopBar.instance.hideWnd();
        WCGGGUIWndSummonStoneView.instance.hideWnd();
        WCGGGUIWndMainLeftBar.instance.hideWnd();
        WCGGGUIWndMainRightBar.instance.hideWnd();
        WCGGGUIWndGrowUpAndAchieve.instance.hideWnd();
        WCGGGUIWndMainChat.instance.hideWnd();
        // Addition scenes are quit, not only hidden, so a later entry starts them fresh.
        _quitAllAddScene();
    }

    /// <summary>
    /// Resolves the requested view in two steps: NONE means reuse the stored view, and if that is
    /// NONE too, use DEFAULT. For example, enterScene(NONE) right after a quit gives DEFAULT, while
    /// enterScene(NONE) with SHOP_GEM stored reopens SHOP_GEM.
    /// </summary>
    public void enterScene(EWCGUIViewType _viewType)
    {
        if (_viewType == EWCGUIViewType.NONE)
        {
            _viewType = _m_eViewType;
        }

        if (_viewType == EWCGUIViewType.NONE)
        {
            _viewType = EWCGUIViewType.DEFAULT;
        }

        // On an entered scene the view goes to enterView and _m_eViewType is left unchanged, so
        // _onEnterView's equality check still compares against the previous view.
        if (this.isEntered)
        {
            this.enterView(_viewType);
            return;
        }

        // Stored before entering so that _onSceneInited's _refreshView reads the requested view.
        _m_eViewType = _viewType;
        this.enterScene();
    }

    /// <summary>
    /// Whether item notices may pop in this scene; starts true and is exposed through
    /// canShowGetItemNotice.
    /// </summary>
    private bool _m_bCanShowItemNotice = true;
    public void setCanNotShowItemNotice()
    {
        _m_bCanShowItemNotice = false;
    }

    /// <summary>
    /// Acts only on a false-to-true change: the flag is set back and the notice manager is asked to
    /// try popping pending notices, with _onNoticeCheckDone run when it finishes. Calls made while
    /// the flag is already true do nothing, so _refreshView can call this on every view change
    /// without re-triggering notices.
    /// </summary>
    public void setNeedShowItemNotice()
    {
        if (!_m_bCanShowItemNotice)
        {
            _m_bCanShowItemNotice = true;
            WCGSingleton<WCGUINoticeMgr>.instance.dealTryPopNotice(
                ()=>
                {
                   this._onNoticeCheckDone();
                });
        }
    }
    
    /// <summary>
    /// Quits each listed addition scene that is entered and leaves the others untouched; a scene
    /// left off this list stays entered after the main scene quits.
    /// </summary>
    protected void _quitAllAddScene()
    {
        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCardAtlas>.instance.isEntered)
        {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCardAtlas>.instance.quitScene();
        }

        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneFriend>.instance.isEntered)
        {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneFriend>.instance.quitScene();
        }

        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLive>.instance.isEntered)
        {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLive>.instance.quitScene();
        }

        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneDailyTask>.instance.isEntered)
        {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneDailyTask>.instance.quitScene();
        }

        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneShop>.instance.isEntered)
        {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneShop>.instance.quitScene();
        }

        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneEmail>.instance.isEntered)
        {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneEmail>.instance.quitScene();
        }

        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneGuildInfo>.instance.isEntered)
        {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneGuildInfo>.instance.quitScene();
        }

        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneJoinGuild>.instance.isEntered)
        {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneJoinGuild>.instance.quitScene();
        }

        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCustomBattleRoom>.instance.isEntered)
        {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCustomBattleRoom>.instance.quitScene();
        }

        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLineupInfo>.instance.isEntered)
        {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLineupInfo>.instance.quitScene();
        }

        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneEquitableArena>.instance.isEntered)
        {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneEquitableArena>.instance.quitScene();
        }

        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneActivity>.instance.isEntered)
        {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneActivity>.instance.quitScene();
        }

        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneGiftActivity>.instance.isEntered)
        {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneGiftActivity>.instance.quitScene();
        }

        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneAchieveAndGrowUp>.instance.isEntered)
        {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneAchieveAndGrowUp>.instance.quitScene();
        }

        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCardInfo>.instance.isEntered)
        {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCardInfo>.instance.quitScene();
        }

        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneBag>.instance.isEntered)
        {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneBag>.instance.quitScene();
        }

        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneArenaFight>.instance.isEntered)
        {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneArenaFight>.instance.quitScene();
        }

        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneQualifying>.instance.isEntered)
        {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneQualifying>.instance.quitScene();
        }

        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCustomBattleReady>.instance.isEntered)
        {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCustomBattleReady>.instance.quitScene();
        }

        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTeamMember>.instance.isEntered)
        {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTeamMember>.instance.quitScene();
        }

        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCasual>.instance.isEntered)
        {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCasual>.instance.quitScene();
        }

        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneNewTaskNotice>.instance.isEntered)
        {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneNewTaskNotice>.instance.quitScene();
        }

        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneSettings>.instance.isEntered)
        {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneSettings>.instance.quitScene();
        }

        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneDummyShop>.instance.isEntered)
        {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneDummyShop>.instance.quitScene();
        }

        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddScenePlayerDetails>.instance.isEntered)
        {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddScenePlayerDetails>.instance.quitScene();
        }

        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneNewPVE>.instance.isEntered)
        {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneNewPVE>.instance.quitScene();
        }

        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneNewPVEChapter>.instance.isEntered)
        {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneNewPVEChapter>.instance.quitScene();
        }

        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneChat>.instance.isEntered)
        {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneChat>.instance.quitScene();
        }
    }

    /// <summary>
    /// Hides all main windows and addition scenes and runs _delegate once every hide has reported
    /// done. The total of 35 is the 8 window hides plus the 27 addition-scene hides below, each
    /// passing addDoneStepCount, so that number has to change whenever a hide call is added or
    /// removed.
    /// </summary>
    protected void _hideAll(System.Action _delegate)
    {
        // Each addDoneStepCount passed earlier is bound to the old counter instance, so late
        // callbacks from a previous round report there and cannot complete this new round; the old
        // counter is reset before being dropped.
        if (_m_scStep != null)
        {
            _m_scStep.resetAll();
        }

        _m_scStep = new GarvaFen.ALStepCounter();
        _m_scStep.chgTotalStepCount(35);
        // _delegate may be null, as in the fallback branch of _refreshView, where hiding is the
        // whole job.
        _m_scStep.regAllDoneDelegate(_delegate);
        WCGGGUIWndMain.instance.hideWnd(_m_scStep.addDoneStepCount);
        WCGGGUIWndPlayerInfo.instance.hideWnd(_m_scStep.addDoneStepCount);
        WCGGGUIWndMainTopBar.instance.hideWnd(_m_scStep.addDoneStepCount);
        WCGGGUIWndMainLeftBar.instance.hideWnd(_m_scStep.addDoneStepCount);
        WCGGGUIWndMainRightBar.instance.hideWnd(_m_scStep.addDoneStepCount);
        WCGGGUIWndSummonStoneView.instance.hideWnd(_m_scStep.addDoneStepCount);
        WCGGGUIWndMainChat.instance.hideWnd(_m_scStep.addDoneStepCount);
        WCGGGUIWndGrowUpAndAchieve.instance.hideWnd(_m_scStep.addDoneStepCount);
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneAchieveAndGrowUp>.instance.hideScene(_m_scStep.addDoneStepCount);
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCardInfo>.instance.hideScene(_m_scStep.addDoneStepCount);
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneEmail>.instance.hideScene(_m_scStep.addDoneStepCount);
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCardAtlas>.instance.hideScene(_m_scStep.addDoneStepCount);
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneFriend>.instance.hideScene(_m_scStep.addDoneStepCount);
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLive>.instance.hideScene(_m_scStep.addDoneStepCount);
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneDailyTask>.instance.hideScene(_m_scStep.addDoneStepCount);
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneShop>.instance.hideScene(_m_scStep.addDoneStepCount);
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneGuildInfo>.instance.hideScene(_m_scStep.addDoneStepCount);
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneJoinGuild>.instance.hideScene(_m_scStep.addDoneStepCount);
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCustomBattleRoom>.instance.hideScene(_m_scStep.addDoneStepCount);
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLineupInfo>.instance.hideScene(_m_scStep.addDoneStepCount);
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneEquitableArena>.instance.hideScene(_m_scStep.addDoneStepCount);
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneActivity>.instance.hideScene(_m_scStep.addDoneStepCount);
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneGiftActivity>.instance.hideScene(_m_scStep.addDoneStepCount);
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneBag>.instance.hideScene(_m_scStep.addDoneStepCount);
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneArenaFight>.instance.hideScene(_m_scStep.addDoneStepCount);
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneQualifying>.instance.hideScene(_m_scStep.addDoneStepCount);
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCustomBattleReady>.instance.hideScene(_m_scStep.addDoneStepCount);
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTeamMember>.instance.hideScene(_m_scStep.addDoneStepCount);
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCasual>.instance.hideScene(_m_scStep.addDoneStepCount);
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneNewTaskNotice>.instance.hideScene(_m_scStep.addDoneStepCount);
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneSettings>.instance.hideScene(_m_scStep.addDoneStepCount);
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneDummyShop>.instance.hideScene(_m_scStep.addDoneStepCount);
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneNewPVE>.instance.hideScene(_m_scStep.addDoneStepCount);
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneNewPVEChapter>.instance.hideScene(_m_scStep.addDoneStepCount);
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneChat>.instance.hideScene(_m_scStep.addDoneStepCount);
    }

    /// <summary>
    /// Maps the stored view type to the action that runs after _hideAll finishes: a method group
    /// such as instance.showScene when the show call takes no argument, or a lambda when it needs a
    /// tab or shop type. Any unmatched type, EMPTY included, reaches the final else and only hides.
    /// For example, SHOP_GEM hides everything and then shows the shop scene on its GEM type.
    /// </summary>
    protected void _refreshView()
    {
        if (_m_eViewType == EWCGUIViewType.DEFAULT)
        {
            // The default view restores the main windows that _hideAll just hid and then asks the
            // bag manager to try auto-using items.
            this._hideAll(()=>
            {
                WCGGGUIWndMain.instance.showWnd();
                WCGGGUIWndPlayerInfo.instance.showWnd();
                WCGGGUIWndMainTopBar.instance.showWnd();
                WCGGGUIWndSummonStoneView.instance.showWnd();
                WCGGGUIWndMainLeftBar.instance.showWnd();
                WCGGGUIWndMainRightBar.instance.showWnd();
                WCGGGUIWndMainChat.instance.showWnd();
                WCGSingleton<WCGBagMgr>.instance.tryAutoUseItem();
            });
        }
        else if (_m_eViewType == EWCGUIViewType.CUSTON_BATTLE_VIEWTYPE_READY)
        {
            // Both custom battle room views open the same room scene through different entry
            // methods: room creation for SELECT, room list for ROOM_LIST.
            this._hideAll(_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCustomBattleReady>.instance.showScene);
        }
        else if (_m_eViewType == EWCGUIViewType.CUSTON_BATTLE_VIEWTYPE_SELECT)
        {
            this._hideAll(_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCustomBattleRoom>.instance.showRoomCreate);
        }
        else if (_m_eViewType == EWCGUIViewType.CUSTON_BATTLE_VIEWTYPE_ROOM_LIST)
        {
            this._hideAll(_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCustomBattleRoom>.instance.showRoomList);
        }
        else if (_m_eViewType == EWCGUIViewType.TEAM_MEMBER)
        {
            this._hideAll(_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTeamMember>.instance.showScene);
        }
        else if (_m_eViewType == EWCGUIViewType.QUALIFYING)
        {
            this._hideAll(_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneQualifying>.instance.showScene);
        }
        else if (_m_eViewType == EWCGUIViewType.PVE_BATTLE)
        {
            this._hideAll(_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneNewPVE>.instance.showScene);
        }
        else if (_m_eViewType == EWCGUIViewType.LIVE)
        {
            // LIVE and BATTLE_RECORD share the live scene and differ only in the tab it opens on.
            this._hideAll(()=>
            {
                _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLive>.instance.showScene(EWCGWonderfulTab.LIVE);
            });
        }
        else if (_m_eViewType == EWCGUIViewType.BATTLE_RECORD)
        {
            this._hideAll(()=>
            {
                _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLive>.instance.showScene(EWCGWonderfulTab.BATTLE_RECORD);
            });
        }
        else if (_m_eViewType == EWCGUIViewType.CARD_ATLAS)
        {
            this._hideAll(_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCardAtlas>.instance.showScene);
        }
        else if (_m_eViewType == EWCGUIViewType.FRIEND)
        {
            this._hideAll(_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneFriend>.instance.showScene);
        }
        else if (_m_eViewType == EWCGUIViewType.SHOP_DAILY)
        {
            // The shop views all open the same shop scene, each with its own shop type.
            this._hideAll(()=>
            {
                _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneShop>.instance.showScene(EWCGShopType.DAILY);
            });
        }
        else if (_m_eViewType == EWCGUIViewType.SHOP_SUMMON)
        {
            this._hideAll(()=>
            {
                _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneShop>.instance.showScene(EWCGShopType.SUMMON);
            });
        }
        else if (_m_eViewType == EWCGUIViewType.SHOP_GEM)
        {
            this._hideAll(()=>
            {
                _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneShop>.instance.showScene(EWCGShopType.GEM);
            });
        }
        else if (_m_eViewType == EWCGUIViewType.SHOP_GIFT)
        {
            this._hideAll(()=>
            {
                _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneShop>.instance.showScene(EWCGShopType.GIFT);
            });
        }
        else if (_m_eViewType == EWCGUIViewType.SHOP_RECHARGE)
        {
            this._hideAll(()=>
            {
                _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneShop>.instance.showScene(EWCGShopType.RECHARGE);
            });
        }
        else if (_m_eViewType == EWCGUIViewType.SHOP_ARENA)
        {
            this._hideAll(()=>
            {
                _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneShop>.instance.showScene(EWCGShopType.ARENA);
            });
        }
        else if(_m_eViewType == EWCGUIViewType.SHOP_GUIDE)
        {
            // The guide shop opens the separate dummy shop scene, passing the DAILY shop type.
            this._hideAll(()=>
            {
                _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneDummyShop>.instance.showScene(EWCGShopType.DAILY);
            });
        }
        else if (_m_eViewType == EWCGUIViewType.TASK)
        {
            this._hideAll(_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneDailyTask>.instance.showScene);
        }
        else if (_m_eViewType == EWCGUIViewType.EMAIL)
        {
            this._hideAll(_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneEmail>.instance.showScene);
        }
        else if (_m_eViewType == EWCGUIViewType.GUILD)
        {
            // Guild membership is checked when the hide round completes, not when the refresh
            // starts, so it reflects the state at show time.
            this._hideAll(()=>
            {
                if (WCGSingleton<WCGGuildMgr>.instance.HasGuild())
                {
                    _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneGuildInfo>.instance.showScene(EWCGGuildInfoTab.CHAT);
                }
                else
                {
                    _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneJoinGuild>.instance.showScene(EWCGGuildTabView.JOIN_GUILD);
                }
            });
        }
        else if (_m_eViewType == EWCGUIViewType.EQUITABLE_ARENA)
        {
            this._hideAll(_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneEquitableArena>.instance.showScene);
        }
        else if (_m_eViewType == EWCGUIViewType.ACTIVITY)
        {
            this._hideAll(_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneActivity>.instance.showScene);
        }
        else if (_m_eViewType == EWCGUIViewType.GIFT_ACTIVITY)
        {
            this._hideAll(_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneGiftActivity>.instance.showScene);
        }
        else if (_m_eViewType == EWCGUIViewType.ARENA_FIGHT)
        {
            this._hideAll(_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneArenaFight>.instance.showScene);
        }
        else if (_m_eViewType == EWCGUIViewType.GROW_UP)
        {
            this._hideAll(()=>
            {
                _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneAchieveAndGrowUp>.instance.showScene(EWCGAchievementTopBarType.EXPERIENCE);
            });
        }
        else if (_m_eViewType == EWCGUIViewType.ACHIEVEMENT)
        {
            this._hideAll(()=>
            {
                _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneAchieveAndGrowUp>.instance.showScene(EWCGAchievementTopBarType.ACHIEVEMENT);
            });
        }
        else if (_m_eViewType == EWCGUIViewType.BAG)
        {
            this._hideAll(_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneBag>.instance.showScene);
        }
        else if (_m_eViewType == EWCGUIViewType.SETTINGS)
        {
            this._hideAll(_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneSettings>.instance.showScene);
        }
        else if (_m_eViewType == EWCGUIViewType.WORLD_CHAT)
        {
            this._hideAll(_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneChat>.instance.showScene);
        }
        else if (_m_eViewType == EWCGUIViewType.PVE_CHPATER)
        {
            this._hideAll(_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneNewPVEChapter>.instance.showScene);
        }
        else
        {
            // Null callback: the view is left with everything hidden.
            this._hideAll(null);
        }
        // Runs right after the hide round starts, without waiting for its delegate, so a notice
        // check may begin before the new view is shown.
        this.setNeedShowItemNotice();
    }

    /// <summary>
    /// Switches the main scene to EMPTY, which _refreshView handles by hiding everything, and then
    /// enters the card info scene with the given card.
    /// </summary>
    public void enterCardDetail(WCGCardInfo _cardInfo)
    {
        this.enterScene(EWCGUIViewType.EMPTY);
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCardInfo>.instance.EnterScene(_cardInfo);
    }

    public override EWCGUISceneType sceneType
    {
        get
        {
            return EWCGUISceneType.MAIN;
        }
    }

    public override bool needCheckTutorial
    {
        get
        {
            return true;
        }
    }

    /// <summary>
    /// Reflects the flag toggled by setCanNotShowItemNotice and setNeedShowItemNotice.
    /// </summary>
    public override bool canShowGetItemNotice
    {
        get
        {
            return _m_bCanShowItemNotice;
        }
    }

    public override EWCGUIViewType viewType
    {
        get
        {
            return _m_eViewType;
        }
    }

    protected override void _onSceneCheckDone()
    {
    }

    /// <summary>
    /// Reselecting the current view returns early, so for example switching TASK to TASK does not
    /// run another hide-and-show round; any other view is stored and refreshed.
    /// </summary>
    protected override void _onEnterView(EWCGUIViewType _viewType)
    {
        if (_m_eViewType == _viewType)
        {
            return;
        }

        _m_eViewType = _viewType;
        this._refreshView();
    }
}
