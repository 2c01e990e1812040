/*
 * Cancel area for dragging a building from the battle bar's building and special panels. It
 * listens to both panels' drag-end events only while shown, and on a drop it builds unless the
 * point lies in the cancel rectangle.
 */
using UnityEngine;

public class WCGGGUIWndDragBuildingCancel : _ATWCGGGUIWndDragCancelBase<WCGGGUIMonoDragCancelItem>
{
    public WCGGGUIWndDragBuildingCancel(WCGGGUIMonoDragCancelItem _wnd) : base(_wnd)
    { }

    override protected void _onHideWnd()
    {
        base._onHideWnd();
        // Each panel is checked for null, so a missing panel simply leaves its handler unattached.
        if(WCGGGUIWndBattleBar.instance.BuildingSubWnd != null)
            WCGGGUIWndBattleBar.instance.BuildingSubWnd.DargBuildingEnd -= _onSelectHeroSkillOpEnd;
        if (WCGGGUIWndBattleBar.instance.SpecialSubWnd != null)
            WCGGGUIWndBattleBar.instance.SpecialSubWnd.DargBuildingEnd -= _onSelectHeroSkillOpEnd;
    }

    override protected void _onShowWnd()
    {
        base._onShowWnd();

        if(WCGGGUIWndBattleBar.instance.BuildingSubWnd != null)
            WCGGGUIWndBattleBar.instance.BuildingSubWnd.DargBuildingEnd += _onSelectHeroSkillOpEnd;
        if (WCGGGUIWndBattleBar.instance.SpecialSubWnd != null)
            WCGGGUIWndBattleBar.instance.SpecialSubWnd.DargBuildingEnd += _onSelectHeroSkillOpEnd;
    }

    //收到选择建筑拖拽结束
    private void _onSelectHeroSkillOpEnd(Vector2 _screenPos, WCGGGUIWndBattleGridBuildingItem _item)
    {
        if (!RectTransformUtility.RectangleContainsScreenPoint(wnd.cancelRect, _screenPos, WCGSingleton<WCGGame>.instance.mainCamera.fullCanvas.worldCamera))
        {
            // 不是在取消模式的话，修建建筑
            WCGSingleton<WCGCreateBuilding>.instance.ConfirmBuilding();
        }
        // Runs on every drop, whether it built or was cancelled. Closing the area through
        // chgViewType hides this window and detaches the handler.
        WCGGGUIWndBattleBar.instance.disSelectBuilding(_item);
        // 切换回DragCancel
        WCGGGUIWndBattleDragCancel.instance.chgViewType(DragCancelType.NONE);

        // 操作还原
        _AWCGGStageBattle.instance.SetOperationState(new NormalStageOp());
    }
}
