/*
 * Cancel area for hero skills. It subscribes to nothing itself, so BattleDragCancel forwards drops
 * and pointer tests to it.
 */
using UnityEngine;


public class WCGGGUIWndHeroSkillCancel : _ATWCGGGUIWndDragCancelBase<WCGGGUIMonoDragCancelItem> 
{
    public WCGGGUIWndHeroSkillCancel( WCGGGUIMonoDragCancelItem _wnd) :base(_wnd)
    { }

    override protected void _onHideWnd()
    {
        base._onHideWnd();
    }

    override protected void _onShowWnd()
    {
        base._onShowWnd();
    }

    //收到选择英雄技能拖拽结束
    public void onSelectHeroSkillOpEnd(Vector2 _screenPos)
    {
        // A drop inside the cancel rectangle cancels the cast, and a drop anywhere else confirms
        // it, so every drop settles the skill one way or the other.
        if (RectTransformUtility.RectangleContainsScreenPoint(wnd.cancelRect, _screenPos, WCGSingleton<WCGGame>.instance.mainCamera.fullCanvas.worldCamera))
        {
            // 在取消模式的话，取消施放英雄技能
            WCGSingleton<WCGUseHeroSkill>.instance.cancelCastSkill();
        }
        else
        {
            // 不是则确定施放英雄技能
            WCGSingleton<WCGUseHeroSkill>.instance.ConfirmUse();
        }
    }
    // 是否在取消范围内(英雄技能)
    public bool inCancelRect(Vector2 _screenPos)
    {
        // The same test as the drop, usable while the drag is still in progress.
        return RectTransformUtility.RectangleContainsScreenPoint(wnd.cancelRect, _screenPos, WCGSingleton<WCGGame>.instance.mainCamera.fullCanvas.worldCamera);
    }
}
