/// <summary>
/// Configurable MAIN/ADDITION queue node that shows a custom window loaded through the custom
/// window manager from an asset path and object name. The three queue flags come from the
/// constructor instead of being fixed. When IsMainViewNode is true, it enters the main stage and
/// creates the window in the stage's init delegate after switching the main scene to the EMPTY
/// view. Otherwise it creates the window directly. Quitting hides the stored window handle.
/// </summary>
public class WCGGUIQueueCustomNode : WCGUIQueueBaseNode
{
    /// <summary>
    /// Handle returned by the manager's showWnd; QuitNode needs it to hide the same window.
    /// </summary>
    private WCGGGUIWndCustom _m_wWnd;

    private bool _m_bIsCanRollBackQuit;
    private bool _m_bNeedAutoRemove;
    private bool _m_bIsDoLastNodeEnter;

    private string _m_sAssetPath;
    private string _m_sObjName;

    /// <summary>
    /// Stores the flags and the asset path and object name unchanged for the overrides and
    /// EnterNode.
    /// </summary>
    public WCGGUIQueueCustomNode(bool _isCanRollBackQuit, bool _needAutoRemove, bool _isDoLastNodeEnter, string _monoAssetPath, string _monoObjName) 
                                     : base(EWCGUIQueueStageType.MAIN, EWCGUIQueueNodeType.ADDITION)
    {
        _m_bIsCanRollBackQuit = _isCanRollBackQuit;
        _m_bNeedAutoRemove = _needAutoRemove;
        _m_bIsDoLastNodeEnter = _isDoLastNodeEnter;
        _m_sAssetPath = _monoAssetPath;
        _m_sObjName = _monoObjName;
    }

    override public bool IsCanRollBackQuit   { get { return _m_bIsCanRollBackQuit; } }
    override public bool NeedAutoRemove      { get { return _m_bNeedAutoRemove; } }
    override public bool NeedEnterLastNode   { get { return _m_bIsDoLastNodeEnter; } }
    override public bool isEnable               { get { return true; } }

    override public void EnterNode()
    {
        // IsMainViewNode is inherited. In the main-view case, _m_wWnd is assigned only when the
        // registered init delegate runs, not during this call.
        if (IsMainViewNode)
        {
            WCGGStageMain.instance.enterStage();
            WCGGStageMain.instance.regInitDelegate(() => 
            {
                // Switches the main scene to the EMPTY view before showing the custom window
                // inside the init delegate.
                _ATWCGBasicUIScene<WCGGUISceneMain>.instance.enterView(EWCGUIViewType.EMPTY);
                _m_wWnd = WCGGGUICustomWndMgr.instance.showWnd(_m_sAssetPath, _m_sObjName);
            });
        }
        else
        {
            _m_wWnd = WCGGGUICustomWndMgr.instance.showWnd(_m_sAssetPath, _m_sObjName);
        }
    }

    override public void QuitNode()
    {
        WCGGGUICustomWndMgr.instance.hideWnd(_m_wWnd);
    }
    override public void onRollBackQuit()           { }
    override public void onCloseQuit()              { }
    override public WCGUIQueueBaseNode makeParentNode()  { return WCGGUIWndQueueMainNode.instance; }
}
