/*
 * Overlay scene for binding a mail address: entering loads the binding window with setSceneInited
 * as the callback, the init step shows it, and quitting discards it.
 */
using UnityEngine;

/// <summary>
/// 绑定邮箱UI场景
/// </summary>
public partial class WCGGGUIAddSceneEmailBinding : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneEmailBinding>
{
}
public partial class WCGGGUIAddSceneEmailBinding
{
    protected override void _onEnterScene()
    {
        WCGGGUIWndEmailBinding.instance.load(setSceneInited);
    }

    protected override void _onQuitScene()
    {
        WCGGGUIWndEmailBinding.instance.discard();
    }

    protected override void _onSceneInited()
    {
        WCGGGUIWndEmailBinding.instance.showWnd();
    }
}
