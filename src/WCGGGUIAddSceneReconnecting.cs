
/// <summary>
/// Loads the reconnecting window objects on entry and shows the reconnecting window directly from
/// the load callback, not through setSceneInited. Quitting discards all the objects.
/// </summary>
public class WCGGGUIAddSceneReconnecting : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneReconnecting>
{

    protected override void _onEnterScene()
    {
        WCGGGUIReconnectingWndMgr.instance.loadAllObj(_onLoadingInited);
    }

    protected override void _onQuitScene()
    {
        WCGGGUIReconnectingWndMgr.instance.discardAllObj();
    }

    protected override void _onSceneInited()
    {

    }

    protected void _onLoadingInited()
    {
        WCGPGUIWndReconnecting.instance.showWnd();
    }

}
