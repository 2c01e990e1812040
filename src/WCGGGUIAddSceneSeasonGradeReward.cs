
/// <summary>
/// Loads the season grade reward window when the scene is entered and discards it on quit. Once the
/// window has loaded, the inited hook refreshes its contents through RefreshWnd.
/// </summary>
public class WCGGGUIAddSceneSeasonGradeReward : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneSeasonGradeReward>
{
    protected override void _onEnterScene()
    {
        // The load callback goes through setSceneInited, which calls _onSceneInited.
        WCGGGUIWndSeasonGradeReward.instance.load(setSceneInited);
    }

    protected override void _onQuitScene()
    {
        WCGGGUIWndSeasonGradeReward.instance.discard();
    }

    protected override void _onSceneInited()
    {
        WCGGGUIWndSeasonGradeReward.instance.RefreshWnd();
    }
}
