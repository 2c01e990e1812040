using UnityEngine;

/// <summary>
/// 地图标记DragCancel
/// </summary>
public class WCGGGUIWndBattleMarkDragCancel : _ATWCGGGUIWndDragCancelBase<WCGGGUIMonoDragCancelItem>
{
    public WCGGGUIWndBattleMarkDragCancel(WCGGGUIMonoDragCancelItem _wnd) : base(_wnd)
    { }

    /// <summary>
    /// Unsubscribes the drop handler registered in _onShowWnd so a hidden zone no longer reacts to
    /// mark drags.
    /// </summary>
    override protected void _onHideWnd()
    {
        base._onHideWnd();


        WCGGGUIWndBattle.instance.disCombinDragMarkEnd(_onSelectMarkOpEnd);
    }

    override protected void _onShowWnd()
    {
        base._onShowWnd();

        WCGGGUIWndBattle.instance.combinDragMarkEnd(_onSelectMarkOpEnd);
    }

    //收到选择标记拖拽结束
    private void _onSelectMarkOpEnd(Vector2 _screenPos, WCGGGUIWndMapRemarkItem _item)
    {
        if (_item == null)
        {
            return;
        }

        // The mark is confirmed unless the cancel area exists, is active and the drop is inside
        // it; such a drop is treated as a cancel.
        if (null == wnd.cancelRect || !wnd.cancelRect.gameObject.activeSelf || !RectTransformUtility.RectangleContainsScreenPoint(wnd.cancelRect, _screenPos, WCGSingleton<WCGGame>.instance.mainCamera.fullCanvas.worldCamera))
        {
            // 不是在取消模式的话，确认标记
            WCGSingleton<WCGUseMark>.instance.ConfirmMark();
        }
        
        // 取消标记状态
        WCGGGUIWndBattle.instance.cancelClickBattleRemarkButton(true);

        // 切换回DragCancel
        WCGGGUIWndBattleDragCancel.instance.chgViewType(DragCancelType.NONE);

        // 操作还原
        _AWCGGStageBattle.instance.SetOperationState(new NormalStageOp());
    }
}
