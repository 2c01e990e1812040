/// <summary>
/// Test battle scene that loads its windows through the test battle window manager, counting one
/// step for that load, and once inited shows the test battle, blood, no-op blood and drag-cancel
/// windows. Quitting does nothing here, and the scene reports no tutorial check and no item
/// notices.
/// </summary>
public class WCGGUISceneTestBattle : _ATWCGBasicUIScene<WCGGUISceneTestBattle>
{
    public WCGGUISceneTestBattle()
    {
    }

    protected override void _onEnterScene()
    {
        var step = new GarvaFen.ALStepCounter();
        step.resetStepInfo();
        // The single step is the loadAllObj completion; setSceneInited runs when it reports done.
        step.chgTotalStepCount(1);
        step.regAllDoneDelegate(()=>
        {
            setSceneInited();
        });
        WCGGGUITestBattleWndMgr.instance.loadAllObj(step.addDoneStepCount);
    }

    protected override void _onQuitScene()
    {
    }

    protected override void _onSceneInited()
    {
        WCGGGUIWndTestBattle.instance.showWnd();
        WCGGGUIWndBlood.instance.showWnd();
        WCGGGUIWndBloodNoOp.instance.showWnd();
        WCGGGUIWndBattleDragCancel.instance.showWnd();
    }

    public override EWCGUISceneType sceneType
    {
        get
        {
            return EWCGUISceneType.TEST_BATTLE;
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
            return EWCGUIViewType.TEST_BATTLE;
        }
    }

    protected override void _onSceneCheckDone()
    {
    }

    protected override void _onEnterView(EWCGUIViewType _viewType)
    {
    }
}
