
/// <summary>
/// Loads the recharge cooldown window on entry, shows it when the scene is inited, and discards it
/// on quit.
/// </summary>
public class WCGGGUIAddSceneRechargeCD : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneRechargeCD>
{
    protected override void _onEnterScene()
    {
        WCGGGUIWndRechargeCD.instance.load(setSceneInited);
    }

    protected override void _onQuitScene()
    {
        WCGGGUIWndRechargeCD.instance.discard();
    }

    protected override void _onSceneInited()
    {
        WCGGGUIWndRechargeCD.instance.showWnd();
    }
}
