/// <summary>
/// 战报观战
/// </summary>
public class WCGGUISceneAudience : _ATWCGBasicUIScene<WCGGUISceneAudience> {
	public WCGGUISceneAudience() : base()
	{ }

    /// <summary>
    /// 界面接口
    /// </summary>
    protected override void _onEnterScene()
    {
        //加载winmgr资源
        m_wndMgr = new WCGGGUIAudienceWndMgr();
        // _onSceneInited runs only after the audience windows have loaded.
        m_wndMgr.loadAllObj(setSceneInited);
    }

    /// <summary>
    /// 界面接口
    /// </summary>
    protected override void _onQuitScene()
    {
        if (m_wndMgr != null)
            m_wndMgr.discardAllObj();
        m_wndMgr = null;
    }

    /// <summary>
    /// 界面初始化完成后，初始化界面UI
    /// </summary>
    protected override void _onSceneInited()
    {
        // The initial layout hides the battle and blood windows and the controls; refreshSceneInfo
        // later shows them.
        WCGGGUIWndBloodNoOp.instance.hideWnd();
        WCGGGUIWndBattle.instance.hideWnd();
        WCGGGUIWndBattleTips.instance.showWnd();
        WCGGGUIWndBattleAudienceComtrol.instance.hideWnd();
        // The opponent team windows are touched only when already loaded, so the scene works with
        // either the 1v1 or the 3V3 panel, or with neither.
        if (WCGGGUIWndReplayOpponentTeam.instance.isLoaded)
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
    /// Shows the full spectator HUD; the blood window uses the BLOOD view here, whereas the battle
    /// scene uses ALL.
    /// </summary>
    public void refreshSceneInfo()
    {
        WCGGGUIWndBattle.instance.showWnd();
        WCGGGUIWndBloodNoOp.instance.showWnd();
        WCGGGUIWndBloodNoOp.instance.bloodNoOpView = EWCGBloodNoOpView.BLOOD;
        WCGGGUIWndBattleAudienceComtrol.instance.showWnd();
        WCGGGUIWndReplayTopBar.instance.showWnd();
        WCGGGUIWndAudienceCampInfo.instance.showWnd();
        if (WCGGGUIWndReplayOpponentTeam.instance.isLoaded)
        {
            WCGGGUIWndReplayOpponentTeam.instance.showWnd();
        }

        if (WCGGGUIWndReplayOpponentTeam3V3.instance.isLoaded)
        {
            WCGGGUIWndReplayOpponentTeam3V3.instance.showWnd();
        }
    }

    private WCGGGUIAudienceWndMgr m_wndMgr = null;

    #region

    /// <summary>界面类型</summary>
    public override EWCGUISceneType sceneType { get { return EWCGUISceneType.AUDIENCE; } }

    /// <summary>
    /// 是否需要场景检查
    /// </summary>
    public override bool needCheckTutorial
    {
        // Audience scenes skip the tutorial scene check, unlike the settlement scene.
        get { return false; }
    }

    /// <summary>
    /// 界面内是否能显示物品tips
    /// </summary>
    public override bool canShowGetItemNotice
    {
        get { return false; }
    }

    /// <summary>界面业务类型</summary>
    public override EWCGUIViewType viewType { get { return EWCGUIViewType.AUDIENCE; } }

    /// <summary>UI场景检查完成处理通知接口</summary>
    protected override void _onSceneCheckDone()
    {
    }

    /// <summary> 处理角色(role)界面切换后通知对应的scene执行相应的处理，currViewType为打开的界面类型 </summary>
    /// <param name="_viewType">界面类型</param>
    protected override void _onEnterView(EWCGUIViewType _viewType)
    {
    }
    #endregion

}
