/// <summary>
/// Queue node that enters the main stage and then opens one main-scene view. The view type is fixed
/// at construction, and the auto-remove flag is either false or given by the caller. EnterNode
/// calls enterStage and places the enterView call inside a delegate handed to regInitDelegate.
/// QuitNode and both quit callbacks are empty. makeParentNode returns the shared
/// WCGGUIWndQueueMainNode instance for every node built from this class.
/// </summary>
public class WCGGUIWndQueueMainReuseNode : WCGUIQueueBaseNode
{
    private EWCGUIViewType _m_ViewType;
    /// <summary>
    /// Set only in the constructors and returned as-is by NeedAutoRemove; it stays false when the
    /// one-argument constructor is used.
    /// </summary>
    private bool _m_bAutoRemove;

    public WCGGUIWndQueueMainReuseNode(EWCGUIViewType _viewType)
        : base(EWCGUIQueueStageType.MAIN, EWCGUIQueueNodeType.MAIN, EWCGUIQueueUIViewType.MAIN)
    {
        _m_ViewType = _viewType;
        _m_bAutoRemove = false;
    }

    /// <summary>
    /// Same as the one-argument constructor except that the second argument, _autoRemote, is stored
    /// as the value NeedAutoRemove returns.
    /// </summary>
    public WCGGUIWndQueueMainReuseNode(EWCGUIViewType _viewType, bool _autoRemote)
        : base(EWCGUIQueueStageType.MAIN, EWCGUIQueueNodeType.MAIN, EWCGUIQueueUIViewType.MAIN)
    {
        _m_ViewType = _viewType;
        _m_bAutoRemove = _autoRemote;
    }

    public EWCGUIViewType viewType
    {
        get { return _m_ViewType; }
    }

    //---------------------------------------
    public override bool IsCanRollBackQuit
    {
        get
        {
            return true;
        }
    }

    public override bool NeedAutoRemove
    {
        get
        {
            return _m_bAutoRemove;
        }
    }

    public override bool NeedEnterLastNode
    {
        get
        {
            return true;
        }
    }

    public override bool isEnable
    {
        get
        {
            return true;
        }
    }

    public override void EnterNode()
    {

        WCGGStageMain.instance.enterStage();
        // enterStage runs before the delegate is registered. The view is opened only from inside
        // that delegate, using the _m_ViewType captured from this instance, and not directly in
        // EnterNode.
        WCGGStageMain.instance.regInitDelegate(() =>
        {

            WCGGUISceneMain.instance.enterView(_m_ViewType);
        });

    }

    public override void QuitNode()
    {

    }

    public override void onRollBackQuit()
    {
    }

    public override void onCloseQuit()
    {
    }

    public override WCGUIQueueBaseNode makeParentNode()
    {
        return WCGGUIWndQueueMainNode.instance;
    }
}
