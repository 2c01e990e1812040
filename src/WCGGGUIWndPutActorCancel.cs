/*
 * Cancel area for placing soldiers. While shown, it handles the arms panel's drag-end event and
 * confirms the placement only for drops outside the cancel rectangle.
 */
using UnityEngine;

public class WCGGGUIWndPutActorCancel : _ATWCGGGUIWndDragCancelBase<WCGGGUIMonoDragCancelItem>
{
    public WCGGGUIWndPutActorCancel(WCGGGUIMonoDragCancelItem _wnd) : base(_wnd)
    { }

    override protected void _onHideWnd()
    {
        base._onHideWnd();
        if (WCGGGUIWndBattleBar.instance.ArmsSubWnd != null)
            WCGGGUIWndBattleBar.instance.ArmsSubWnd.DragActorEnd -= onPutActorOpEnd;
    }

    override protected void _onShowWnd()
    {
        base._onShowWnd();

        if (WCGGGUIWndBattleBar.instance.ArmsSubWnd != null)
            WCGGGUIWndBattleBar.instance.ArmsSubWnd.DragActorEnd += onPutActorOpEnd;
    }

    //收到选择小兵拖拽结束
    public void onPutActorOpEnd(Vector2 _screenPos, WCGGGUIWndBattleGridActorItem _item)
    {
        // A drop inside the rectangle does nothing here: no deselect, no view change and no state
        // reset, unlike the building and team-skill handlers.
        if (!RectTransformUtility.RectangleContainsScreenPoint(wnd.cancelRect, _screenPos, WCGSingleton<WCGGame>.instance.mainCamera.fullCanvas.worldCamera))
        {
            // 不是在取消模式的话，投放小兵
            WCGSingleton<WCGPutActor>.instance.confirmActor();
        }
    }
}
