/// <summary>
/// Match confirmation scene that loads its windows through a one-step counter and, once inited,
/// shows the to-be-confirmed window and the tips window. It also holds a confirming state that
/// outside code sets through reSetComfirmingState and reads through ComfirmingStateType; the scene
/// only stores it.
/// </summary>
public class WCGGUISceneMatchConfirmed : _ATWCGBasicUIScene<WCGGUISceneMatchConfirmed>
{
    /// <summary>
    /// Holds the enum's default value until reSetComfirmingState is first called.
    /// </summary>
    private EWCGComfirmingStateType _m_eComfirmingStateType;

    public WCGGUISceneMatchConfirmed()
    {
    }

    public EWCGComfirmingStateType ComfirmingStateType
    {
        get
        {
            return _m_eComfirmingStateType;
        }
    }

    protected override void _onEnterScene()
    {
        // A total of one step matches the single loadAllObj completion, so the scene is marked
        // inited when that load reports done.
        var step = new GarvaFen.ALStepCounter();
        step.resetStepInfo();
        step.chgTotalStepCount(1);
        step.regAllDoneDelegate(()=>
        {
            setSceneInited();
        });
        WCGGGUIMatchConfirmedWndMgr.instance.loadAllObj(step.addDoneStepCount);
    }

    protected override void _onQuitScene()
    {
    }

    protected override void _onSceneInited()
    {
        WCGGGUIWndMatchToBeConfirmed.instance.showWnd();
        WCGGGUIWndCenterTips.instance.showWnd();
    }

    public void EnterScene()
    {
        this.enterScene();
    }
    
    public void reSetComfirmingState(EWCGComfirmingStateType _state)
    {
        _m_eComfirmingStateType = _state;
    }

    public override EWCGUISceneType sceneType
    {
        get
        {
            return EWCGUISceneType.MATCH_CONFIRMED;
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
            return EWCGUIViewType.MATCH_CONFIRM;
        }
    }

    protected override void _onSceneCheckDone()
    {
    }

    protected override void _onEnterView(EWCGUIViewType _viewType)
    {
    }
}
