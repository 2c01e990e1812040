/*
 * Cancel area for placing heroes. While shown, it handles the hero panel's drag-end event, and
 * unlike the building handler it neither closes the area nor resets the operation state.
 */
using UnityEngine;

public class WCGGGUIWndPutHeroCancel : _ATWCGGGUIWndDragCancelBase<WCGGGUIMonoDragCancelItem>
{
    public WCGGGUIWndPutHeroCancel(WCGGGUIMonoDragCancelItem _wnd) : base(_wnd)
    { }

    override protected void _onHideWnd()
    {
        base._onHideWnd();
        if (WCGGGUIWndBattleBar.instance.HeroSubWnd != null)
            WCGGGUIWndBattleBar.instance.HeroSubWnd.DragHeroEndDelegate -= onPutHeroOpEnd;
    }

    override protected void _onShowWnd()
    {
        base._onShowWnd();

        if (WCGGGUIWndBattleBar.instance.HeroSubWnd != null)
            WCGGGUIWndBattleBar.instance.HeroSubWnd.DragHeroEndDelegate += onPutHeroOpEnd;
    }

    //收到选择英雄拖拽结束
    public void onPutHeroOpEnd(Vector2 _screenPos, WCGGGUIWndBattleGridHeroItem _item)
    {
        // 不是在取消模式的话，处理英雄拖拽结束
        if (!RectTransformUtility.RectangleContainsScreenPoint(wnd.cancelRect, _screenPos, WCGSingleton<WCGGame>.instance.mainCamera.fullCanvas.worldCamera))
        {
            // Only drops outside the cancel rectangle reach the item's own drag-end handling; a
            // drop inside does nothing here.
            _item.dealDragEnd();
        }
    }
}
