/*
 * Drives the PVE chapter screen. A fixed set of tab slots shows the race's chapters, and two page
 * objects alternate as the current page so a chapter switch can slide the new page in over the old
 * one. init reads race, chapter and level from the scene location manager, fills the tabs, selects
 * one, and points the reward panel and page at it. Show and hide subscribe to and unsubscribe from
 * the chapter state and reward events, and both bump opSerialize so a pending animation callback
 * is dropped. A tab click enables the tabs mask, which stays on until the page switch completes.
 */
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;

/*
 * Description:新PVE章节界面
 * */

public class WCGGGUIWndNewPVEChapter : _AWCGGGUIBasicWnd<WCGGGUIMonoNewPVEChapter>
{
    /// <summary>
    /// Created eagerly; the instance getter still rebuilds it if the field is null.
    /// </summary>
    private static WCGGGUIWndNewPVEChapter _g_instance = new WCGGGUIWndNewPVEChapter();

    List<WCGGGUIWndNewPVETab> _m_lTabList = new List<WCGGGUIWndNewPVETab>();
    /// <summary>
    /// Tab whose toggle is on; its chapter drives the reward panel and page.
    /// </summary>
    WCGGGUIWndNewPVETab _m_wCurTab = null;
    /// <summary>
    /// The first and second pages alternate through _getNewPage, so one can animate out while the
    /// other animates in.
    /// </summary>
    WCGGGUIWndNewPVEChapterPage _m_wFirstlyPage = null;
    WCGGGUIWndNewPVEChapterPage _m_wSecondlyPage = null;
    /// <summary>
    /// One of the two pages, or null; it is reset to null on hide so the next selection takes the
    /// first-select path without animation.
    /// </summary>
    WCGGGUIWndNewPVEChapterPage _m_wCurPage = null;
    WCGPVERaceInfo _m_rRaceInfo = null;
    
    WCGGGUIWndNewPVEChapterPageReward _m_wChapterReward = null;

    WCGGGUIWndNewPVELevelDetails _m_wLevelDetails = null;

    /// <summary>
    /// Bumped on every show and hide. WCGNewPVEChapterAnimTask compares it with the value captured
    /// when the animation started and skips its callback if they differ.
    /// </summary>
    public int opSerialize = 0;

    public WCGGGUIWndNewPVEChapter() : base(GarvaFen.EALUIWndLayer.NORMAL)
    {
    }

    public static WCGGGUIWndNewPVEChapter instance
    {
        get
        {
            if(_g_instance == null)
            {
                _g_instance = new WCGGGUIWndNewPVEChapter();
            }
            return _g_instance;
        }
    }

    protected override string _monoAssetPath
    {
        get { return WCGGGUIMonoNewPVEChapter.assetPath; }
    }

    protected override string _monoObjName
    {
        get { return WCGGGUIMonoNewPVEChapter.objName; }
    }

    protected override GarvaFen.ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
    }

    protected override void _onDiscard()
    {
        if(_m_wFirstlyPage != null)
        {
            _m_wFirstlyPage.discard();
            _m_wFirstlyPage = null;
        }
        if(_m_wSecondlyPage != null)
        {
            _m_wSecondlyPage.discard();
            _m_wSecondlyPage = null;
        }

        for(int i = 0; i < _m_lTabList.Count; ++i)
        {
            _m_lTabList[i].discard();
        }
        _m_lTabList.Clear();

        if(_m_wChapterReward != null)
        {
            _m_wChapterReward.discard();
            _m_wChapterReward = null;
        }

        if(_m_wLevelDetails != null)
        {
            _m_wLevelDetails.discard();
            _m_wLevelDetails = null;
        }

        // The tab list is nulled after clearing, so the event handlers and lookups exit early
        // after discard.
        _m_lTabList = null;
        _m_wCurTab = null;
        _m_rRaceInfo = null;
        _m_wCurPage = null;
    }

    protected override void _onHideWnd()
    {
        // Invalidates any animation task still pending, so its completion will not run on a hidden
        // window.
        opSerialize++;
        if (_m_wCurTab != null)
        {
            _m_wCurTab.setToggleState(false); // 折叠tab
        }
        if(_m_wFirstlyPage != null && _m_wFirstlyPage.rectTransform != null )
        {
            // Pages go back to the default root because an interrupted animation can leave them
            // under middleRootWhenAnim or an animation root.
            _m_wFirstlyPage.rectTransform.SetParent(wnd.chapterDefaultRoot);
            ALUGUICommon.setUIPos(_m_wFirstlyPage.getGameObj(),Vector2.zero);
        }
        if(_m_wSecondlyPage != null && _m_wSecondlyPage.rectTransform != null)
        {
            _m_wSecondlyPage.rectTransform.SetParent(wnd.chapterDefaultRoot);
            ALUGUICommon.setUIPos(_m_wSecondlyPage.getGameObj(),Vector2.zero);
        }

        _m_wCurPage = null;
        // The mask is cleared here because an interrupted animation's completion, which would
        // normally clear it, is now skipped.
        ALUGUICommon.setGameObjDisable(wnd.tabsMask);

        if (_m_wLevelDetails != null)
        {
            _m_wLevelDetails.hideWnd();
        }

        // These removals match the additions in _onShowWnd, so the handlers are attached only
        // while the window is shown.
        WCGSingleton<WCGPVEInfoMgr>.instance.onChapterStateChg -= _onChapterStateChged;
        WCGSingleton<WCGPVEInfoMgr>.instance.onChapterRewardUpdate -= _onChapterRewardUpdate;
    }

    protected override void _onReset()
    {
    }

    protected override void _onShowWnd()
    {
        opSerialize++;

        if(_m_wChapterReward != null)
        {
            _m_wChapterReward.hideRewardGrid();
        }

        if(_m_wFirstlyPage != null)
        {
            // The first page is shown and the second hidden, which matches _getNewPage returning
            // the first page while _m_wCurPage is null.
            _m_wFirstlyPage.showWnd();
        }
        if( _m_wSecondlyPage != null)
        {
            _m_wSecondlyPage.hideWnd();
        }

        // 监听章节状态发改变事件
        WCGSingleton<WCGPVEInfoMgr>.instance.onChapterStateChg += _onChapterStateChged;
        WCGSingleton<WCGPVEInfoMgr>.instance.onChapterRewardUpdate += _onChapterRewardUpdate;
    }

    protected override void _onWndInitDone()
    {
        if(wnd == null)
        {
            return;
        }

        if(_m_lTabList != null)
        {
            _m_lTabList.Clear();
        }
        else
        {
            _m_lTabList = new List<WCGGGUIWndNewPVETab>();
        }
        WCGGGUIWndNewPVETab tabWnd = null;
        if(wnd.tabList != null)
        {
            for(int i = 0; i < wnd.tabList.Count; ++i)
            {
                if(wnd.tabList[i] == null)
                {
                    continue;
                }
                tabWnd = new WCGGGUIWndNewPVETab(wnd.tabList[i]);

                // Every tab reports clicks to _onClickTab, which decides whether to switch.
                tabWnd.clickDelegate = _onClickTab;

                _m_lTabList.Add(tabWnd);
            }
        }

        if(wnd.firstlyPage != null)
        {
            _m_wFirstlyPage = new WCGGGUIWndNewPVEChapterPage(wnd.firstlyPage);
        }
        if(wnd.secondlyPage != null)
        {
            _m_wSecondlyPage = new WCGGGUIWndNewPVEChapterPage(wnd.secondlyPage);
        }
        if(wnd.chapterReward != null)
        {
            _m_wChapterReward = new WCGGGUIWndNewPVEChapterPageReward(wnd.chapterReward);
        }

        if(wnd.levelDetails != null)
        {
            _m_wLevelDetails = new WCGGGUIWndNewPVELevelDetails(wnd.levelDetails);
        }

        ALUGUICommon.combineBtnClick(wnd.backBtn, _onClickBack);
    }

    /// <summary>
    /// An open details panel is re-initialised in place. Otherwise a queue node carrying the panel
    /// and level is pushed, and the queue manager opens it.
    /// </summary>
    public void showLevelDetails(WCGPVELevelInfo _levelInfo)
    {
        if(_m_wLevelDetails != null)
        {
            if(_m_wLevelDetails.isShow)
            {
                _m_wLevelDetails.init(_levelInfo);
            }
            else
            {
                WCGSingleton<WCGGUIQueueMgr>.instance.AddNode( new WCGGUIWndQueueNewPVELevelDetaislNode(_m_wLevelDetails,_levelInfo));
            }
        }
    }

    /// <summary>
    /// The whole reward panel is refreshed regardless of which chapter or value changed.
    /// </summary>
    void _onChapterRewardUpdate(long _chapterId, int _newValue)
    {
        if (_m_wChapterReward != null)
        {
            _m_wChapterReward.refresh();
        }
    }

    /// <summary>
    /// Only the first tab whose chapter id matches is refreshed; the loop stops there.
    /// </summary>
    void _onChapterStateChged(long _chapterId)
    {
        if(_m_lTabList == null)
        {
            return;
        }

        WCGGGUIWndNewPVETab tWndTab = null;
        for(int i = 0; i < _m_lTabList.Count; ++i)
        {
            tWndTab = _m_lTabList[i];
            if(tWndTab == null)
            {
                continue;
            }

            if(tWndTab.chapterInfo.chapterId == _chapterId)
            {
                tWndTab.refresh();
                return;
            }
        }
    }

    /// <summary>
    /// The level details node is rolled back before the chapter node, then the location manager
    /// leaves for the main screen.
    /// </summary>
    void _onClickBack(GameObject _btn)
    {
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEscByType(typeof(WCGGUIWndQueueNewPVELevelDetaislNode));
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEscByType(typeof(WCGGUIAddQueueNewPVEChapterNode));


        WCGSingleton<PveAddSceneLocationMgr>.instance.onExitAndEnterMain();
    }

    //初始化
    public void init()
    {        
        // With no race in the current location, nothing is initialised and the previous tab and
        // page state stays.
        _m_rRaceInfo = WCGSingleton<PveAddSceneLocationMgr>.instance.curLocation.race;
        if (_m_rRaceInfo == null)
        {
            return;
        }

        _initTabs(_m_rRaceInfo.getChapterList(), WCGSingleton<PveAddSceneLocationMgr>.instance.curLocation.chapter);

        if (_m_wChapterReward != null)
        {
            // Uses the tab picked by _initTabs, so that call must come first.
            _m_wChapterReward.init(_m_wCurTab.chapterInfo);
        }

        if (_m_wCurPage != null)
        {
            // The location's level is selected on whichever page _selectTab made current.
            _m_wCurPage.selectLevel(WCGSingleton<PveAddSceneLocationMgr>.instance.curLocation.level);
        }       
    }

    //根据章节数初始化tab
    void _initTabs(List<WCGPVEChapterInfo> _chapterList, WCGPVEChapterInfo _initialChapter)
    {
        if (_chapterList == null || wnd.tabList == null || _m_rRaceInfo == null)
        {
            return;
        }
        // Tabs are filled in chapter order; chapters past the last tab slot are ignored.
        for (int i = 0; i < _chapterList.Count; ++i)
        {
            // Chapters beyond the number of tab slots are not shown.
            if (i >= _m_lTabList.Count)
            {
                break;
            }
            _m_lTabList[i].init(_chapterList[i]);
            _m_lTabList[i].showWnd();
        }
        //处理剩余的tab
        for (int i = _chapterList.Count; i < wnd.tabList.Count; ++i)
        {
            if (_m_lTabList[i] == null)
            {
                continue;
            }
            _m_lTabList[i].hideWnd();
        }

        //选择当前tab
        WCGGGUIWndNewPVETab selectTab = null;
        // A missing or locked initial chapter falls back to the race's newest chapter. Otherwise
        // the tab holding that exact chapter object is chosen.
        if (_initialChapter == null || _initialChapter.state == WCGPVEChaperState.LOCK)
        {
            selectTab = _getNewestTab();
        }
        else
        {
            selectTab = _getTab(_initialChapter);
        }

        _selectTab(selectTab);

        // Initial selection has no animation completion to clear the mask, so it is cleared here.
        ALUGUICommon.setGameObjDisable(wnd.tabsMask);
    }

    void _onClickTab(WCGGGUIWndNewPVETab _tab)
    {
        // Clicks are ignored until a tab is selected, and clicking the current tab does nothing.
        if (_tab == null || _m_wCurTab == null)
        {
            return;
        }
        if (_tab == _m_wCurTab)
        {
            return;
        }

        // The mask stays enabled until _onPlayAnimComplete disables it, covering the page switch.
        ALUGUICommon.setGameObjEnable(wnd.tabsMask);

        // Any open level details panel is closed before the chapter changes.
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEscByType(typeof(WCGGUIWndQueueNewPVELevelDetaislNode));

        if (_m_wChapterReward != null)
        {
            _m_wChapterReward.init(_tab.chapterInfo);
            _m_wChapterReward.hideRewardGrid();
        }

        _selectTab(_tab);
        // The location manager is told about the new chapter after the tab and page have switched.
        WCGSingleton<PveAddSceneLocationMgr>.instance.onClickChapter(_tab.chapterInfo);
    }

    //设置选择tab
    void _selectTab(WCGGGUIWndNewPVETab _tab)
    {
        // Tab toggles are updated before the page, and both are skipped for a null tab.
        _resetTab(_tab);
        _resetPage(_tab);
    }

    //reset tab state
    void _resetTab(WCGGGUIWndNewPVETab _tab)
    {
        if(_tab == null)
        {
            return;
        }
        if (_m_wCurTab != null)
        {
            _m_wCurTab.setToggleState(false);
        }
        _m_wCurTab = _tab;
        _m_wCurTab.setToggleState(true);
    }

    //reset page state
    void _resetPage(WCGGGUIWndNewPVETab _tab)
    {
        if(_tab == null)
        {
            return;
        }
        // first select
        if(_m_wCurPage == null)
        {
            _m_wCurPage = _getNewPage();
            if (_m_wCurPage != null)
            {
                _m_wCurPage.init(_tab.chapterInfo);
                _m_wCurPage.showWnd();
            }
        }
        else //old page avaliable
        {
            // The old page is kept so it can animate out while the other page instance takes the
            // new chapter.
            WCGGGUIWndNewPVEChapterPage oldPage = _m_wCurPage;
            _m_wCurPage = _getNewPage();
            _m_wCurPage.init(_tab.chapterInfo);
            _m_wCurPage.showWnd();

            // Chapter ids decide the slide direction; a missing id counts as 0.
            long orderChapterId = 0; // 做个排序，小的在左，大的在右
            if(oldPage.chapterInfo != null)
            {
                orderChapterId = oldPage.chapterInfo.chapterId;
            }

            long chapterId = 0;
            if (_tab.chapterInfo != null)
            {
                chapterId = _m_wCurPage.chapterInfo.chapterId;
            }

            //play animation
            if (chapterId > orderChapterId) //right page cover to left
            {
                _playAnim(EWCGPVEChapterSlide.RIGHT_TO_LEFT, oldPage, _m_wCurPage, _onPlayAnimComplete);
            }
            else //left page cover to right
            {
                _playAnim(EWCGPVEChapterSlide.LEFT_TO_RIGHT, oldPage, _m_wCurPage, _onPlayAnimComplete);
            }
        }
    }

    //播放动画过渡
    void _playAnim(EWCGPVEChapterSlide _dir, WCGGGUIWndNewPVEChapterPage _oldPage, WCGGGUIWndNewPVEChapterPage _newPage, System.Action _doneAction)
    {
        if (_oldPage == null || _newPage == null)
        {
            return;
        }
        // Without animation data for this direction, the old page is hidden and the completion
        // runs at once.
        WCGPVEChapterAnim chpAnim = _getAnim(_dir);
        if (chpAnim == null || chpAnim.animRoot == null)
        {
            _oldPage.hideWnd();
            if(_doneAction != null)
            {
                _doneAction.Invoke();
            }
            return;
        }

        // The old page sits under the middle root and the new page under the animation root, both
        // at zero, so the clip moves them from known positions.
        _oldPage.rectTransform.SetParent(wnd.middleRootWhenAnim);
        _oldPage.rectTransform.anchoredPosition = Vector2.zero;
        _newPage.rectTransform.SetParent(chpAnim.animRoot);
        _newPage.rectTransform.anchoredPosition = Vector2.zero;

        // play anim
        if (null != wnd && null != wnd.switchAnim)
        {
            AnimationClip clip = wnd.switchAnim.GetClip(chpAnim.animName);
            if (null != clip)
            {
                float playTime = chpAnim.playTime;
                // A playTime below 0.001 s means "use the clip length"; for example, playTime 0
                // with a 0.4 s clip schedules the completion after 0.4 s.
                if (playTime < 0.001f)
                {
                    playTime = clip.length;
                }
                wnd.switchAnim.Play(chpAnim.animName, PlayMode.StopAll);

                // The task captures the current opSerialize, so a show or hide before it fires
                // cancels the completion.
                GarvaFen.ALMonoTaskMgr.instance.addMonoTask(
                 new WCGNewPVEChapterAnimTask(opSerialize,()=>
                         {
                                _oldPage.hideWnd();
                                if(_doneAction != null)
                                {
                                    _doneAction.Invoke();
                                }
                         }),playTime);
            }
            else
            {
                // With the clip missing, or no animation component at all, the switch finishes
                // immediately.
                _oldPage.hideWnd();

                if(_doneAction != null)
                {
                    _doneAction.Invoke();
                }
            }
        }
        else
        {
            _oldPage.hideWnd();
            if(_doneAction != null)
            {
                _doneAction.Invoke();
            }
        }
    }

    void _onPlayAnimComplete()
    {
        if(wnd == null)
        {
            return;
        }
        // Ends the switch: the mask is released and the current page returns to the default root
        // at zero.
        ALUGUICommon.setGameObjDisable(wnd.tabsMask);

        if (_m_wCurPage != null)
        {
            _m_wCurPage.rectTransform.SetParent(wnd.chapterDefaultRoot);
            _m_wCurPage.rectTransform.anchoredPosition = Vector2.zero;
        }
    }

    /// <summary>
    /// Returns the first animation entry whose direction matches, or null.
    /// </summary>
    WCGPVEChapterAnim _getAnim(EWCGPVEChapterSlide _dir)
    {
        if (wnd.chapterAnimDataList == null)
        {
            return null;
        }
        for (int i = 0; i < wnd.chapterAnimDataList.Count; ++i)
        {
            if (wnd.chapterAnimDataList[i].dir == _dir)
            {
                return wnd.chapterAnimDataList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Alternates the pages: null gives the first page, the first gives the second, and anything
    /// else gives the first.
    /// </summary>
    WCGGGUIWndNewPVEChapterPage _getNewPage()
    {
        if (_m_wCurPage == null)
        {
            return _m_wFirstlyPage;
        }
        if (_m_wCurPage == _m_wFirstlyPage)
        {
            return _m_wSecondlyPage;
        }
        return _m_wFirstlyPage;
    }

    WCGGGUIWndNewPVETab _getTab(WCGPVEChapterInfo _chapterInfo)
    {
        if (_m_lTabList == null || _chapterInfo == null)
        {
            return null;
        }
        for (int i = 0; i < _m_lTabList.Count; ++i)
        {
            if (_m_lTabList[i] == null)
            {
                continue;
            }
            // Matching is by reference to the chapter object, not by chapter id.
            if (_m_lTabList[i].chapterInfo == _chapterInfo)
            {
                return _m_lTabList[i];
            }
        }
        return null;
    }
    WCGGGUIWndNewPVETab _getNewestTab()
    {
        if (_m_lTabList == null || _m_rRaceInfo == null)
        {
            return null;
        }

        for (int i = 0; i < _m_lTabList.Count; ++i)
        {
            if (_m_lTabList[i] == null)
            {
                continue;
            }

            // The newest chapter is also matched by reference; null when no tab holds it.
            if (_m_lTabList[i].chapterInfo == _m_rRaceInfo.newestChapterInfo)
            {
                return _m_lTabList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Delegates to the current page; with no page, or a failed lookup, _rect is an empty Rect and
    /// the result is false.
    /// </summary>
    public bool getUIRectWithActorID(long _levelId, out Rect _rect)
    {
        if (_m_wCurPage != null && _m_wCurPage.getUIRectWithActorID(_levelId, out _rect))
        {
            return true;
        }
        _rect = new Rect();
        return false;
    }
}

/// <summary>
/// Delayed completion for a chapter page slide, tied to the chapter window's opSerialize at
/// creation.
/// </summary>
public class WCGNewPVEChapterAnimTask : GarvaFen._IALBaseMonoTask
{
    System.Action _m_dAction = null;
    int _m_iSerialize = 0;

    public WCGNewPVEChapterAnimTask(int _serialize, System.Action _delegate)
    {
        _m_dAction = _delegate;
        _m_iSerialize = _serialize;
    }

    /// <summary>
    /// Runs the action only if the window's counter still equals the captured one. After running,
    /// it clears the action so a repeated deal does nothing.
    /// </summary>
    public void deal()
    {
        if (WCGGGUIWndNewPVEChapter.instance.opSerialize != _m_iSerialize)
        {
            return;
        }

        // call delegate
        if (_m_dAction != null)
        {
            _m_dAction.Invoke();
        }
        _m_dAction = null;
    }
}
