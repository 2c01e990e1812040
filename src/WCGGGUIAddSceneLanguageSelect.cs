/// <summary>
/// Loads the language selection window on entry and shows it once the scene is inited. Quitting
/// discards the window.
/// </summary>
public class WCGGGUIAddSceneLanguageSelect : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLanguageSelect>
{
    //------------------------------------------------------------------------------------------------------------------------
    protected override void _onEnterScene()
    {
        WCGGGUIWndLanguageSelect.instance.load(setSceneInited);
    }

    //------------------------------------------------------------------------------------------------------------------------
    protected override void _onQuitScene()
    {
        WCGGGUIWndLanguageSelect.instance.discard();
    }

    //------------------------------------------------------------------------------------------------------------------------
    protected override void _onSceneInited()
    {
        WCGGGUIWndLanguageSelect.instance.showWnd();
    }
}
