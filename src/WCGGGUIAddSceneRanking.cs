
/// <summary>
/// Loads the ranking window on entry and discards it on quit. Once inited, the scroll rect is
/// disabled while the window is being shown and re-enabled from showWnd's completion callback.
/// </summary>
public class WCGGGUIAddSceneRanking : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneRanking>
{
    protected override void _onEnterScene()
    {
        WCGGGUIWndRanking.instance.load(setSceneInited);
    }

    protected override void _onQuitScene()
    {
        WCGGGUIWndRanking.instance.discard();
    }

    protected override void _onSceneInited()
    {
        WCGGGUIWndRanking.instance.enableScrollRect(false);
        WCGGGUIWndRanking.instance.showWnd(() =>
        {
            WCGGGUIWndRanking.instance.enableScrollRect(true);
        });
    }

}
