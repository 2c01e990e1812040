/*
 * Runs the player details window as one lazily created instance. It can show the local player or
 * another player's info. _onWndInitDone wraps the tab objects, builds the season record bar and
 * top bar from children of the window, and creates the lineup, race record and gift key bars from
 * separate assets under subPrefabRoot. Each public show method sets the shared self flag and
 * other-player info, shows or hides the gift tab, fills the top bar and opens the season record
 * tab. Selecting a tab highlights it, hides every bar and shows the one that matches. Three of the
 * bars load first and read the shared fields inside their load callbacks.
 */
using System.Collections.Generic;
using GarvaFen;

public class WCGGGUIWndPlayerDetails:_AWCGGGUIBasicWnd<WCGGGUIMonoPlayerDetails>
{
    //===============================================================
    private static WCGGGUIWndPlayerDetails _m_gInstance;
    //===============================================================
    private bool _m_bIsShowSelf;
    /// <summary>
    /// Info about the player being viewed; it is null when the local player is shown or after the
    /// window is hidden.
    /// </summary>
    private OtherPlayerInfo _m_oOtherPlayerInfo;
    
    /// <summary>
    /// The highlighted tab, used to clear the old highlight and to ignore clicks on the tab already
    /// selected.
    /// </summary>
    private WCGGGUIWndPlayerDetailsTab _m_wCurTab;
    private WCGGGUIWndPlayerDetailsTopBar _m_wTopBar;
    private WCGGGUIWndPlayerDetailsSeasonRecordBar _m_wSeasonRecordBar;
    private WCGGGUIWndPlayerDetailsLineupBar _m_wLineupBar;
    private WCGGGUIWndPlayerDetailsRaceRecordBar _m_wRaceRecordBar;
    private WCGGGUIWndPlayerDetailsGiftKeyBar _m_wGiftKeyBar;
    
    /// <summary>
    /// Only tabs that passed the feature check are listed, so lookups by type never see a gift key
    /// tab when gift codes are disabled.
    /// </summary>
    private List<WCGGGUIWndPlayerDetailsTab> _m_lTabList = new List<WCGGGUIWndPlayerDetailsTab>();

    //===============================================================
    public WCGGGUIWndPlayerDetails(EALUIWndLayer _layer):base(_layer)
    {

    }

    //===========================================================
    public static WCGGGUIWndPlayerDetails instance
    {
        get
        {
            // Created on first access on the NORMAL layer and reused afterwards.
            if(_m_gInstance == null)
            {
                _m_gInstance = new WCGGGUIWndPlayerDetails(EALUIWndLayer.NORMAL);
            }
            return _m_gInstance;
        }
    }

    //===========================================================
    protected override string _monoAssetPath {get{return WCGGGUIMonoPlayerDetails.assetPath;}}

    //===========================================================
    protected override string _monoObjName {get{return WCGGGUIMonoPlayerDetails.objName;}}

    //===========================================================
    protected override ALResourceCore _resourceCore { get { return WCGGameResCore.instance; } }
    
	//===========================================================
    protected override void _onDiscard()
    {
        // Each tab wrapper is discarded before the list is cleared; bars are discarded only if
        // they were created.
        for(int i = 0;i < _m_lTabList.Count;++i)
        {
            _m_lTabList[i].discard();
        }
        _m_lTabList.Clear();
        _m_wCurTab = null;
        
        if(_m_wTopBar != null)
        {
            _m_wTopBar.discard();
            _m_wTopBar = null;
        }
        
        if(_m_wSeasonRecordBar != null)
        {
            _m_wSeasonRecordBar.discard();
            _m_wSeasonRecordBar = null;
        }
        if(_m_wLineupBar != null)
        {
            _m_wLineupBar.discard();
            _m_wLineupBar = null;
        }
        if(_m_wRaceRecordBar != null)
        {
            _m_wRaceRecordBar.discard();
            _m_wRaceRecordBar = null;
        }
        if(_m_wGiftKeyBar != null)
        {
            _m_wGiftKeyBar.discard();
            _m_wGiftKeyBar = null;
        }
        _m_oOtherPlayerInfo = null;
    }
    
	//===========================================================
    protected override void _onHideWnd()
    {
        // Hiding clears who is being viewed, so the window needs one of the show methods again
        // before it is shown. Load callbacks in _resetBar read these fields when they run, not
        // when the tab was picked.
        _m_bIsShowSelf = false;
        _m_oOtherPlayerInfo = null;
    }
    
	//===========================================================
    protected override void _onReset()
    {
        
    }
    
	//===========================================================
    protected override void _onShowWnd()
    {
        
    }
    
	//===========================================================
    protected override void _onWndInitDone()
    {
        if (wnd == null)
        {
            return;
        }
        // Cleared first so running init again does not add the same tabs twice.
        _m_lTabList.Clear();
        WCGGGUIWndPlayerDetailsTab _t = null;
        if(wnd.tabList != null)
        {
            for(int i = 0;i < wnd.tabList.Count;++i)
            {
                _t = new WCGGGUIWndPlayerDetailsTab(wnd.tabList[i]);
                // With the gift code feature disabled, the gift key tab object is scaled to zero
                // and left out of the tab list. It then gets no click handler, and _resetTab,
                // _hideGiftTab and _showGiftTab cannot find it.
                if (WCGSingleton<WCGPHPGameFunctionConfigMgr>.instance.isEnable(EWCGPHPGameFunctionId.GF_GIFTCODE) == false
                && wnd.tabList[i].tabType == EPlayerDetailsTabType.GIFT_KEY)
                {
                    ALUGUICommon.setUIObjScale(wnd.tabList[i],0);
                }
                else
                {
                    if(_t == null)
                    {
                        continue;
                    }
                    _t.clickDelegate = _onTabClick;
                    _m_lTabList.Add(_t);
                }
            }
        }
        
        
        // The season record bar and the top bar come from existing children and are skipped when
        // absent.
        if(wnd.seasonRecordBar != null)
        {
            _m_wSeasonRecordBar = new WCGGGUIWndPlayerDetailsSeasonRecordBar(wnd.seasonRecordBar);
        }
        // These three bars are built from their own asset path and object name under
        // subPrefabRoot; they are shown only after their load call completes.
        _m_wLineupBar = new WCGGGUIWndPlayerDetailsLineupBar(WCGGGUIMonoPlayerDetailsLineupBar.assetPath
        , WCGGGUIMonoPlayerDetailsLineupBar.objName,wnd.subPrefabRoot);

        _m_wRaceRecordBar = new WCGGGUIWndPlayerDetailsRaceRecordBar(WCGGGUIMonoPlayerDetailsRaceRecordBar.assetPath
            , WCGGGUIMonoPlayerDetailsRaceRecordBar.objName, wnd.subPrefabRoot);
        _m_wGiftKeyBar = new WCGGGUIWndPlayerDetailsGiftKeyBar(WCGGGUIMonoPlayerDetailsGiftKeyBar.assetPath
        ,WCGGGUIMonoPlayerDetailsGiftKeyBar.objName,wnd.subPrefabRoot);

        if(wnd.topBar != null)
        {
            _m_wTopBar = new WCGGGUIWndPlayerDetailsTopBar(wnd.topBar);
        }
        
        // The close button does the same UI rollback the queue manager performs for the Esc key.
        ALUGUICommon.combineBtnClick(wnd.closeBtn, _onCloseBtnClick);

    }
    
    
    //===================================================================================
    public void showSelfDetails()
    {
        // The flag is set before _selectTab because _resetBar chooses between the self and other
        // views by reading it.
        _m_bIsShowSelf = true;
        _showGiftTab();
        if(_m_wTopBar != null)
        {
            // Only the self path calls showWnd on the top bar before filling it.
            _m_wTopBar.showWnd();
            _m_wTopBar.showSelfDetails();
        }
        _selectTab(EPlayerDetailsTabType.SEASON_RECORD);
    }
    //===================================================================================
    public void showGuildMemberDetails(OtherPlayerInfo _otherInfo)
    {
        // A null player is ignored and the window keeps its previous state; the same holds for the
        // friend and normal player paths.
        if(_otherInfo == null)
        {
            return;
        }
        _m_bIsShowSelf = false;
        _m_oOtherPlayerInfo = _otherInfo;
        // The gift key tab is hidden when viewing others; the season record tab is then selected.
        _hideGiftTab();
        
        if(_m_wTopBar != null)
        {
            _m_wTopBar.showGuildMemberDetails(_otherInfo);
        }
        _selectTab(EPlayerDetailsTabType.SEASON_RECORD);
    }

    //===================================================================================
    public void showFriemdDetails(OtherPlayerInfo _otherInfo)
    {
        if(_otherInfo == null)
        {
            return;
        }
        _m_bIsShowSelf = false;
        _m_oOtherPlayerInfo = _otherInfo;
        _hideGiftTab();
        if(_m_wTopBar != null)
        {
            _m_wTopBar.showFriendDetails(_otherInfo);
        }
        _selectTab(EPlayerDetailsTabType.SEASON_RECORD);
    }

    //===================================================================================
    public void showNormalPlayer(OtherPlayerInfo _otherInfo)
    {
        if(_otherInfo == null)
        {
            return;
        }
        _m_bIsShowSelf = false;
        _m_oOtherPlayerInfo = _otherInfo;
        _hideGiftTab();
        if(_m_wTopBar != null)
        {
            _m_wTopBar.showNormalPlayerDetails(_otherInfo);
        }
        _selectTab(EPlayerDetailsTabType.SEASON_RECORD);
    }

    //===================================================================================
    private void _onTabClick(WCGGGUIWndPlayerDetailsTab _tab)
    {
        if(_tab == null)
        {
            return;
        }
        // Clicking the tab that is already current does nothing.
        if(_m_wCurTab == _tab)
        {
            return;
        }
        _selectTab(_tab.wnd.tabType);
    }
    //===================================================================================
    private void _selectTab(EPlayerDetailsTabType _type)
    {
        // The tab highlight is updated first, then the bar that matches the same type is shown.
        _resetTab(_type);
        _resetBar(_type);
    }
    
    //===================================================================================
    private void _resetTab(EPlayerDetailsTabType _type)
    {
        // The old tab is always un-highlighted, but _m_wCurTab only changes when a tab of the
        // requested type is listed. If it is not, for example a gift key tab left out at init, the
        // old tab stays current without its highlight.
        if(_m_wCurTab != null)
        {
            _m_wCurTab.setTabState(false);
        }
        WCGGGUIWndPlayerDetailsTab _t = null;
        for(int i = 0;i < _m_lTabList.Count;++i)
        {
            _t = _m_lTabList[i];
            if(_t == null || _t.wnd== null)
            {
                continue;
            }
            if(_t.wnd.tabType == _type)
            {
                _m_wCurTab = _t;
                _t.setTabState(true);
                break;
            }
        }
    }
    //===================================================================================
    private void _resetBar(EPlayerDetailsTabType _type)
    {
        // Every bar is hidden first, so at most one bar shows at a time.
        _hideAll();
        if(_type == EPlayerDetailsTabType.SEASON_RECORD)
        {
            if(_m_wSeasonRecordBar != null)
            {
                _m_wSeasonRecordBar.showWnd();
                // The self flag and the other-player info set by the show method decide whose
                // record is displayed.
                if(_m_bIsShowSelf)
                {
                    _m_wSeasonRecordBar.showSelfRecord();
                }
                else
                {
                    _m_wSeasonRecordBar.showOtherRecord(_m_oOtherPlayerInfo);
                }
            }
           
        }
        else if(_type == EPlayerDetailsTabType.LINEUP)
        {
            if(_m_wLineupBar != null)
            {
                // The bar is shown inside the load callback, so nothing appears until loading
                // finishes.
                _m_wLineupBar.load(()=>
                {
                    _m_wLineupBar.showWnd();
                    if(_m_bIsShowSelf)
                    {
                        _m_wLineupBar.showSelfInfo();
                    }
                    else
                    {
                        _m_wLineupBar.showOtherInfo(_m_oOtherPlayerInfo);
                    }
                });
            }
        }
        else if(_type == EPlayerDetailsTabType.RACE_WIN_RATE)
        {
            if(_m_wRaceRecordBar != null)
            {
                _m_wRaceRecordBar.load(()=>
                {
                    _m_wRaceRecordBar.showWnd();
                    
                    if(_m_bIsShowSelf)
                    {
                        _m_wRaceRecordBar.showSelfInfo();
                    }
                    else
                    {
                        _m_wRaceRecordBar.showOtherInfo(_m_oOtherPlayerInfo);
                    }
                });
            }
        }
        else if(_type == EPlayerDetailsTabType.GIFT_KEY)
        {
            if(_m_wGiftKeyBar != null)
            {
                // The gift key bar has no self or other variant; it is only shown.
                _m_wGiftKeyBar.load(()=>
                {
                    _m_wGiftKeyBar.showWnd();
                });
            }
        }
    }

	//===================================================================================
    private void _hideAll()
    {
        if(_m_wSeasonRecordBar!=null)
        {
            _m_wSeasonRecordBar.hideWnd();
        }
        if(_m_wLineupBar!=null)
        {
            _m_wLineupBar.hideWnd();
        }
        if(_m_wRaceRecordBar!=null)
        {
            _m_wRaceRecordBar.hideWnd();
        }
        if(_m_wGiftKeyBar!=null)
        {
            _m_wGiftKeyBar.hideWnd();
        }
    }
    //===================================================================================
    private void _hideGiftTab()
    {
        // Stops at the first gift key tab found.
        for(int i = 0;i < _m_lTabList.Count;++i)
        {
            if(_m_lTabList[i].wnd.tabType == EPlayerDetailsTabType.GIFT_KEY)
            {
                _m_lTabList[i].hideWnd();
                return;
            }
        }
    }
    //===================================================================================
    private void _showGiftTab()
    {
        for(int i = 0;i < _m_lTabList.Count;++i)
        {
            if(_m_lTabList[i].wnd.tabType == EPlayerDetailsTabType.GIFT_KEY)
            {
                _m_lTabList[i].showWnd();
                return;
            }
        }
    }
    //===================================================================================
    private void _onCloseBtnClick(UnityEngine.GameObject _btn)
    {
        // Closing hands off to the queue manager's Esc-style rollback instead of hiding this
        // window directly.
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
    }
}
