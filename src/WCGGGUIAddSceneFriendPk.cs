/*
 * Overlay scene for the friend match window: entering loads the window with setSceneInited as the
 * callback, the init step shows it, and quitting discards it.
 */
using UnityEngine;

/// <summary>
/// 好友
/// </summary>
public partial class WCGGGUIAddSceneFriendPk : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneFriendPk>
{
}

// EOF

public partial class WCGGGUIAddSceneFriendPk
{
    // Protected Methods (基类重载)
    protected override void _onEnterScene()
    {
        WCGGGUIWndFriendPK.instance.load(setSceneInited);
    }

    protected override void _onQuitScene()
    {
        WCGGGUIWndFriendPK.instance.discard();
    }

    protected override void _onSceneInited()
    {
        WCGGGUIWndFriendPK.instance.showWnd();
    }
}
