
public class WCGGGUIAddSceneSeasonGradeReward : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneSeasonGradeReward>
{
    protected override void _onEnterScene()
    {
        // Init is called directly on load, so setSceneInited is never reached here.
        WCGGGUIWndSeasonGradeReward.instance.load(_onSceneInited);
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
