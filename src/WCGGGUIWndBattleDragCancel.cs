/*
 * Hosts the battle screen's six drag-cancel areas and shows at most one of them at a time.
 * _onWndInitDone builds a sub-window for each cancel item present in the prefab. chgViewType hides
 * all of them, then records the one matching the drag kind in cancelWnd and shows it. While this
 * window is visible, it forwards the battle scene's drag-position and cancel-area events to
 * cancelWnd. All areas but the hero-skill one attach their drag-end handlers when shown, so hiding
 * them in chgViewType also stops them from handling drops.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndBattleDragCancel : _AWCGGGUIBasicWnd<WCGGGUIMonoBattleDragCancel>
{
    /// <summary>
    /// Created when the class loads; the getter rebuilds it only if the field has been cleared.
    /// </summary>
    private static WCGGGUIWndBattleDragCancel _g_instance = new WCGGGUIWndBattleDragCancel();

    public static WCGGGUIWndBattleDragCancel instance
    {
        get
        {
            if (null == _g_instance)
            {
                _g_instance = new WCGGGUIWndBattleDragCancel();
            }
            return _g_instance;
        }
    }

    protected WCGGGUIWndBattleDragCancel() : base(EALUIWndLayer.ADDITION)
    { }

    WCGGGUIWndHeroSkillCancel _m_wHeroSkillCancelWnd;                                                       
    WCGGGUIWndDragBuildingCancel _m_wDragBuildingCancelWnd;
    WCGGGUIWndTeamSkillCancel _m_wTeamSkillCancelWnd;
    WCGGGUIWndPutActorCancel _m_wDragPutActorCancelWnd;
    WCGGGUIWndPutHeroCancel _m_wDragPutHeroCancelWnd;
    WCGGGUIWndBattleMarkDragCancel _m_wBattleMarkCancelWnd;
    /// <summary>
    /// The area picked by the last chgViewType, or null. Drag-position and cancel-area events act
    /// only on it.
    /// </summary>
    _ATWCGGGUIWndDragCancelBase<WCGGGUIMonoDragCancelItem> cancelWnd;
    protected override string _monoAssetPath
    {
        get
        {
            return WCGGGUIMonoBattleDragCancel.assetPath;
        }
    }

    protected override string _monoObjName
    {
        get
        {
            return WCGGGUIMonoBattleDragCancel.objName;
        }
    }

    protected override ALResourceCore _resourceCore
    {
        get
        {
            return WCGGameResCore.instance;
        }
    }

    protected override void _onShowWnd()
    {   
        // 隐藏子窗口
        if (_m_wHeroSkillCancelWnd != null)
        {
            // Every area starts hidden when the window opens, and one appears only after
            // chgViewType picks it.
            _m_wHeroSkillCancelWnd.hideWnd();
        }
        if (_m_wDragBuildingCancelWnd != null)
        {
            _m_wDragBuildingCancelWnd.hideWnd();
        }
        if (_m_wTeamSkillCancelWnd != null)
        {
            _m_wTeamSkillCancelWnd.hideWnd();
        }
        if (_m_wDragPutActorCancelWnd != null)
        {
            _m_wDragPutActorCancelWnd.hideWnd();
        }
        if (_m_wDragPutHeroCancelWnd != null)
        {
            _m_wDragPutHeroCancelWnd.hideWnd();
        }
        if (_m_wBattleMarkCancelWnd != null)
        {
            _m_wBattleMarkCancelWnd.hideWnd();
        }
        // Subscribed here and removed in _onHideWnd, so these handlers are attached only while
        // this window is shown.
        _ATWCGBasicUIScene<WCGGUISceneBattle>.instance.onBattleDragCancelScreenPos += refreshHighlightedColor;
        _ATWCGBasicUIScene<WCGGUISceneBattle>.instance.onBattleSetCancelRecShow += setCancelRecShow;
    }

    protected override void _onHideWnd()
    {
        _ATWCGBasicUIScene<WCGGUISceneBattle>.instance.onBattleDragCancelScreenPos -= refreshHighlightedColor;
        _ATWCGBasicUIScene<WCGGUISceneBattle>.instance.onBattleSetCancelRecShow -= setCancelRecShow;
    }

    /// <summary>
    /// Forwards the reset to each sub-window that was built. A missing prefab item leaves its field
    /// null, hence the checks.
    /// </summary>
    protected override void _onReset()
    {
        if(_m_wHeroSkillCancelWnd != null)
        {
            _m_wHeroSkillCancelWnd.resetWnd();
        }
        if (_m_wDragBuildingCancelWnd != null)
        {
            _m_wDragBuildingCancelWnd.resetWnd();
        }
        if (_m_wTeamSkillCancelWnd != null)
        {
            _m_wTeamSkillCancelWnd.resetWnd();
        }
        if (_m_wDragPutActorCancelWnd != null)
        {
            _m_wDragPutActorCancelWnd.resetWnd();
        }
        if (_m_wDragPutHeroCancelWnd != null)
        {
            _m_wDragPutHeroCancelWnd.resetWnd();
        }
        if (_m_wBattleMarkCancelWnd != null)
        {
            _m_wBattleMarkCancelWnd.resetWnd();
        }
    }

    protected override void _onDiscard()
    {
        if (_m_wHeroSkillCancelWnd != null)
        {
            _m_wHeroSkillCancelWnd.discard();
        }
        _m_wHeroSkillCancelWnd = null;
        if (_m_wDragBuildingCancelWnd != null)
        {
            _m_wDragBuildingCancelWnd.discard();
        }
        _m_wDragBuildingCancelWnd = null;
        if (_m_wTeamSkillCancelWnd != null)
        {
            _m_wTeamSkillCancelWnd.discard();
        }
        _m_wTeamSkillCancelWnd = null;
        if (_m_wDragPutActorCancelWnd != null)
        {
            _m_wDragPutActorCancelWnd.discard();
        }
        _m_wDragPutActorCancelWnd = null;
        if (_m_wDragPutHeroCancelWnd != null)
        {
            _m_wDragPutHeroCancelWnd.discard();
        }
        _m_wDragPutHeroCancelWnd = null;
        if (_m_wBattleMarkCancelWnd != null)
        {
            _m_wBattleMarkCancelWnd.discard();
        }
        _m_wBattleMarkCancelWnd = null;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        // Each area is built only when its item is set in the prefab, so any of the six fields may
        // stay null.
        if (null != wnd.heroSkillCancelItem)
        {
            _m_wHeroSkillCancelWnd = new WCGGGUIWndHeroSkillCancel(wnd.heroSkillCancelItem);
        }
        if (null != wnd.dragBuildingCancelItem)
        {
            _m_wDragBuildingCancelWnd = new WCGGGUIWndDragBuildingCancel(wnd.dragBuildingCancelItem);
        }
        if (null != wnd.teamSkillCancelItem)
        {
            _m_wTeamSkillCancelWnd = new WCGGGUIWndTeamSkillCancel(wnd.teamSkillCancelItem);
        }
        if (null != wnd.dragPutActorCancelItem)
        {
            _m_wDragPutActorCancelWnd = new WCGGGUIWndPutActorCancel(wnd.dragPutActorCancelItem);
        }
        if (null != wnd.dragPutHeroCancelItem)
        {
            _m_wDragPutHeroCancelWnd = new WCGGGUIWndPutHeroCancel(wnd.dragPutHeroCancelItem);
        }
        if (null != wnd.dragMarkCancelItem)
        {
            _m_wBattleMarkCancelWnd = new WCGGGUIWndBattleMarkDragCancel(wnd.dragMarkCancelItem);
        }
    }

    // 收到选择英雄技能拖拽结束
    public void onSelectHeroSkillOpEnd(Vector2 _screenPos)
    {
        // The hero-skill area has no drag-end subscription of its own, so its drop result arrives
        // only through this call.
        if (_m_wHeroSkillCancelWnd == null)
        {
            return;
        }
        _m_wHeroSkillCancelWnd.onSelectHeroSkillOpEnd(_screenPos);
    }
    // 检测英雄是否可取消
    public bool inHeroSkillCancelRect(Vector2 _screenPos)
    {
        // Lets callers test the hero-skill area during a drag; returns false when that area was
        // not built.
        if (_m_wHeroSkillCancelWnd == null)
        {
            return false;
        }
        return _m_wHeroSkillCancelWnd.inCancelRect(_screenPos);
    }

    // 切换取消窗口的形态
    public void chgViewType(DragCancelType _dragCancelType)
    {
        // 先隐藏掉已经显示的提示
        if (_m_wHeroSkillCancelWnd != null)
        {
            _m_wHeroSkillCancelWnd.hideWnd();
        }
        if (_m_wDragBuildingCancelWnd != null)
        {
            _m_wDragBuildingCancelWnd.hideWnd();
        }
        if (_m_wTeamSkillCancelWnd != null)
        {
            _m_wTeamSkillCancelWnd.hideWnd();
        }
        if (_m_wDragPutActorCancelWnd != null)
        {
            _m_wDragPutActorCancelWnd.hideWnd();
        }
        if (_m_wDragPutHeroCancelWnd != null)
        {
            _m_wDragPutHeroCancelWnd.hideWnd();
        }
        if (_m_wBattleMarkCancelWnd != null)
        {
            _m_wBattleMarkCancelWnd.hideWnd();
        }
        // 显示需要的取消窗口
        if (_dragCancelType == DragCancelType.DRAG_BUILDING)
        {
            cancelWnd = _m_wDragBuildingCancelWnd;
        }
        else if (_dragCancelType == DragCancelType.HERO_SKILL)
        {
            cancelWnd = _m_wHeroSkillCancelWnd;
        }
        else if (_dragCancelType == DragCancelType.TEAM_SKILL)
        {
            cancelWnd = _m_wTeamSkillCancelWnd;
        }
        else if (_dragCancelType == DragCancelType.PUT_ACTOR)
        {
            cancelWnd = _m_wDragPutActorCancelWnd;
        }
        else if (_dragCancelType == DragCancelType.PUT_HERO)
        {
            cancelWnd = _m_wDragPutHeroCancelWnd;
        }
        else if (_dragCancelType == DragCancelType.MARK)
        {
            cancelWnd = _m_wBattleMarkCancelWnd;
        }
        else
        {
            cancelWnd = null;
        }

        if (cancelWnd != null)
        {
            // Showing an area resets its highlight and, for all but the hero-skill area, attaches
            // its drag-end handler.
            cancelWnd.showWnd();
           
        }
    }
    /// <summary>
    /// Called by the battle scene with the pointer's screen position while this window is shown.
    /// The current area updates its highlight only when the pointer crosses the rectangle's edge.
    /// </summary>
    public void refreshHighlightedColor(Vector2 _screenPos)
    {
        if (cancelWnd != null)
        {
            cancelWnd.refreshHighlightedColor(_screenPos);
        }
    }

    public void setCancelRecShow(bool _isShow)
    {
        if (cancelWnd == null || cancelWnd.wnd == null)
        {
            return;
        }
        // Scale 0 hides the cancel rectangle while its GameObject stays active, so the activeSelf
        // checks in the mark and team-skill handlers still pass.
        ALUGUICommon.setUIObjScale(cancelWnd.wnd.cancelRect, _isShow ? 1 : 0);
    }
}
