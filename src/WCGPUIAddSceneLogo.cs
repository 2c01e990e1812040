/// <summary>
/// Loads the logo window on entry, shows it once the scene is initialized, and discards it when the
/// scene quits.
/// </summary>
public class WCGPUIAddSceneLogo : _ATWCGBasicAdditionUIScene<WCGPUIAddSceneLogo>
{
    public WCGPUIAddSceneLogo() {}

    protected override void _onEnterScene()
    {
        WCGPGUIWndLogo.instance.load(setSceneInited);
    }

    protected override void _onQuitScene()
    {
        WCGPGUIWndLogo.instance.discard();
    }

    protected override void _onSceneInited()
    {
        WCGPGUIWndLogo.instance.showWnd();
    }
}
