/// <summary>
/// Replay scene that builds a fresh replay window manager on each entry and discards its objects on
/// quit. After loading, _onSceneInited hides the battle windows and shows the tips and audience
/// camp windows; refreshSceneInfo later shows the battle display, blood view, replay controls and
/// top bar. The two opponent team windows are shown or hidden only when loaded.
/// </summary>
public class WCGGUISceneReplay : _ATWCGBasicUIScene<WCGGUISceneReplay>
{
    public WCGGUISceneReplay()
    {
    }

    /// <summary>
    /// Owned by this scene for one entry only, unlike the singleton managers other scenes use.
    /// </summary>
    private WCGGGUIReplayWndMgr _m_wndMgr;
    protected override void _onEnterScene()
    {
        _m_wndMgr = new WCGGGUIReplayWndMgr();
        _m_wndMgr.loadAllObj(
            ()=>
            {
                this.setSceneInited();
            });
    }

    protected override void _onQuitScene()
    {
        if (null != _m_wndMgr)
        {
            // The null check covers quitting before an entry has created a manager.
            _m_wndMgr.discardAllObj();
        }
        
        // Dropping the reference lets the next entry build a new manager instead of reusing one
        // whose objects were discarded.
        _m_wndMgr = null;
    }

    protected override void _onSceneInited()
    {
        WCGGGUIWndBloodNoOp.instance.hideWnd();
        WCGGGUIWndBattle.instance.hideWnd();
        WCGGGUIWndBattleTips.instance.showWnd();
        WCGGGUIWndBattleReplayControl.instance.hideWnd();
        // The opponent team windows are touched only when loaded, since a replay may have loaded
        // just one of the two layouts.
        if(WCGGGUIWndReplayOpponentTeam.instance.isLoaded)
        {
            WCGGGUIWndReplayOpponentTeam.instance.hideWnd();
        }
        if (WCGGGUIWndReplayOpponentTeam3V3.instance.isLoaded)
        {
            WCGGGUIWndReplayOpponentTeam3V3.instance.hideWnd();
        }
        WCGGGUIWndAudienceCampInfo.instance.showWnd();
    }
    
    /// <summary>
    /// Called from outside once replay data is ready; it switches to the battle view and sets the
    /// blood window to its BLOOD display.
    /// </summary>
    public void refreshSceneInfo()
    {
        WCGGGUIWndBattle.instance.showWnd();
        WCGGGUIWndBloodNoOp.instance.showWnd();
        WCGGGUIWndBloodNoOp.instance.bloodNoOpView = EWCGBloodNoOpView.BLOOD;
        WCGGGUIWndBattleReplayControl.instance.showWnd();
        WCGGGUIWndReplayTopBar.instance.showWnd();
        if (WCGGGUIWndReplayOpponentTeam.instance.isLoaded)
        {
            WCGGGUIWndReplayOpponentTeam.instance.showWnd();
        }
        if (WCGGGUIWndReplayOpponentTeam3V3.instance.isLoaded)
        {
            WCGGGUIWndReplayOpponentTeam3V3.instance.showWnd();
        }
    }

    public override EWCGUISceneType sceneType
    {
        get
        {
            return EWCGUISceneType.REPLAY;
        }
    }

    public override bool needCheckTutorial
    {
        get
        {
            return false;
        }
    }

    public override bool canShowGetItemNotice
    {
        get
        {
            return false;
        }
    }

    public override EWCGUIViewType viewType
    {
        get
        {
            return EWCGUIViewType.REPLAY;
        }
    }

    protected override void _onSceneCheckDone()
    {

    }

    protected override void _onEnterView(EWCGUIViewType _viewType)
    {
    }
}
