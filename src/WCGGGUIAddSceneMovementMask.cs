using UnityEngine;

/// <summary>
/// The tutorial's movement mask over the screen; the tutorial windows open it over the part a step
/// points at and quit it when the step or the tutorial ends.
/// </summary>
public class WCGGGUIAddSceneMovementMask : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneMovementMask>
{
    protected override void _onEnterScene()
    {
        WCGGGUIWndMovementMask.instance.load(setSceneInited);
    }

    protected override void _onQuitScene()
    {
        WCGGGUIWndMovementMask.instance.discard();
    }

    protected override void _onSceneInited()
    {
    }

    /// <summary>
    /// Opens the mask over the screen rect, once the mask has loaded.
    /// </summary>
    public void showMask(Rect _screenRect)
    {
        if (!isEntered)
        {
            enterScene();
        }
        regInitDelegate(() => WCGGGUIWndMovementMask.instance.showMask(_screenRect));
    }
}
