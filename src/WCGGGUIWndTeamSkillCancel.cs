/*
 * Cancel area for team skills. It registers its drop handler with the battle bar through
 * combinDragSkillEnd when shown and removes it when hidden.
 */
using UnityEngine;

public class WCGGGUIWndTeamSkillCancel : _ATWCGGGUIWndDragCancelBase<WCGGGUIMonoDragCancelItem>
{
    public WCGGGUIWndTeamSkillCancel(WCGGGUIMonoDragCancelItem _wnd) : base(_wnd)
    { }

    override protected void _onHideWnd()
    {
        base._onHideWnd();

        
        WCGGGUIWndBattleBar.instance.disCombinDragSkillEnd(_onSelectHeroSkillOpEnd);
    }

    override protected void _onShowWnd()
    {
        base._onShowWnd();

        // This registration mirrors the removal in _onHideWnd, so only a shown area handles drops.
        WCGGGUIWndBattleBar.instance.combinDragSkillEnd(_onSelectHeroSkillOpEnd);
    }

    //收到选择队伍技能拖拽结束
    private void _onSelectHeroSkillOpEnd(Vector2 _screenPos, WCGGGUIWndTeamSkillGridItem _item)
    {
        // A skill is confirmed unless the cancel area exists, is active and the drop lies inside
        // it.
        if (null == wnd.cancelRect || !wnd.cancelRect.gameObject.activeSelf || !RectTransformUtility.RectangleContainsScreenPoint(wnd.cancelRect, _screenPos, WCGSingleton<WCGGame>.instance.mainCamera.fullCanvas.worldCamera))
        {
            WCGSingleton<WCGUseSkill>.instance.ConfirmSkill();
        }
        // Runs after both confirm and cancel: the skill is deselected, the area is closed through
        // chgViewType with NONE, and the stage returns to normal operation.
        WCGGGUIWndBattleBar.instance.disSelectSkill(_item);

        // 切换回DragCancel
        WCGGGUIWndBattleDragCancel.instance.chgViewType(DragCancelType.NONE);

        // 操作还原
        _AWCGGStageBattle.instance.SetOperationState(new NormalStageOp());
    }
}
