/*
 * Shows the account grid over a transparent background. Entry counts two steps, background
 * initialized and grid loaded, before marking the scene initialized. Initialization fills the grid
 * from LANRARIAAccountMgr.cloneList() and wires quitScene to both an account operation and a
 * background click. Quitting unwires the account handler and tears both parts down.
 */
using GarvaFen;

public class WCGPUIAddSceneAccountGrid : _AWCGBasicAdditionUIScene
{
    public WCGPUIAddSceneAccountGrid() { }

    protected override void _onEnterScene()
    {
        ALStepCounter scStepCounter = new ALStepCounter();
        scStepCounter.chgTotalStepCount(2);
        scStepCounter.regAllDoneDelegate(setSceneInited);
        WCGSingleton<WCGPUIAddSceneTransparentBk>.instance.enterScene();
        WCGSingleton<WCGPUIAddSceneTransparentBk>.instance.regInitDelegate(scStepCounter.addDoneStepCount);
        WCGPGUIWndAcountGrid.instance.load(scStepCounter.addDoneStepCount);
    }

    protected override void _onQuitScene()
    {
        WCGPGUIWndAcountGrid _instance = WCGPGUIWndAcountGrid.instance;
        // Unsubscribing here keeps repeated entries from stacking more quitScene handlers on the
        // grid's event.
        _instance.onAccountOp -= quitScene;
        WCGSingleton<WCGPUIAddSceneTransparentBk>.instance.quitScene();
        WCGPGUIWndAcountGrid.instance.discard();
    }

    protected override void _onSceneInited()
    {
        WCGPGUIWndAcountGrid.instance.showWnd();
        WCGPGUIWndAcountGrid.instance.setAccountList(LANRARIAAccountMgr.instance.cloneList());
        WCGPGUIWndAcountGrid _instance = WCGPGUIWndAcountGrid.instance;
        _instance.onAccountOp += quitScene;
        WCGSingleton<WCGPUIAddSceneTransparentBk>.instance.setClickOp(quitScene);
    }
}
