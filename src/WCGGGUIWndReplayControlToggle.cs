/*
 * Toggle item for replay controls that adds nothing to its base class.
 */
using UnityEngine;
using UnityEngine.UI;

public class WCGGGUIWndReplayControlToggle : _ATWCGGGUIWndToggleItem<WCGGGUIMonoCommonToggle>
{
    public WCGGGUIWndReplayControlToggle(WCGGGUIMonoCommonToggle _wnd) : base(_wnd) { }
}
