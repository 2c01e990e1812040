/// <summary>
/// Loads the change-player-name window on enter, shows it once loading completes through
/// setSceneInited, and discards it on quit.
/// </summary>
public class WCGGGUIAddSceneChangePlayerName : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneChangePlayerName>
{
    protected override void _onEnterScene()
    {
        WCGGGUIWndChangePlayerName.instance.load(setSceneInited);
    }

    protected override void _onQuitScene()
    {
        WCGGGUIWndChangePlayerName.instance.discard();
    }

    protected override void _onSceneInited()
    {
        WCGGGUIWndChangePlayerName.instance.showWnd();
    }
}
