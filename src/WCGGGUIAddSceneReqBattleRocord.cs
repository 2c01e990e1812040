
/// <summary>
/// Loads the battle-record request window objects on entry and shows the request window directly
/// from the load callback. Quitting discards all the objects.
/// </summary>
public class WCGGGUIAddSceneReqBattleRocord : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneReqBattleRocord>
{

    protected override void _onEnterScene()
    {
        WCGGGUIReqBattleRecordWndMgr.instance.loadAllObj(_onLoadingInited);
    }

    protected override void _onQuitScene()
    {
        WCGGGUIReqBattleRecordWndMgr.instance.discardAllObj();
    }

    protected override void _onSceneInited()
    {

    }

    protected void _onLoadingInited()
    {
        WCGGGUIWndReqBattleRecord.instance.showWnd();
    }

}
