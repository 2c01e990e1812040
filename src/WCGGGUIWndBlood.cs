/*
 * Singleton world-UI window that owns the pools of per-actor overlay widgets: skill release grids,
 * operation progress bars, operation grids and operation items, plus one building op bar.
 * _onWndInitDone builds every pool from the templates on the mono. Callers pop a widget, use it,
 * and push it back. Grid and item pools are picked by the actor ref's operation_grid_type, so pop
 * and push must pass refs with the same type. Reset only empties the type maps, while discard
 * discards every pool and the op bar. showAllInfo and hideAllInfo toggle visibility by scale,
 * guarded by a cached flag.
 */
using UnityEngine;
using System.Collections.Generic;
using GarvaFen;
using UnityEngine.Events;
using LitJson;

public class WCGGGUIWndBlood : _AWCGGGUIBasicWnd<WCGGGUIMonoBlood>
{
    /// <summary>
    /// Created eagerly; the getter also rebuilds the instance if the field was ever set to null.
    /// </summary>
    private static WCGGGUIWndBlood _g_instance = new WCGGGUIWndBlood();
    public static WCGGGUIWndBlood instance { get { if (_g_instance == null) { _g_instance = new WCGGGUIWndBlood(); } return _g_instance; } }

    WCGSkillReleaseGridCache _m_cSkillReleaseGridCache = null;
    WCGOperationProgressCache _m_ucOperationProgressCache = null;
    /// <summary>
    /// Both maps are keyed by grid type through a custom comparer and are recreated in
    /// _onWndInitDone, so these initial instances matter only before init.
    /// </summary>
    Dictionary<EWCGOperationGridType/*type*/, WCGOperationGridCache> _m_ucOperationGridCacheMap = new Dictionary<EWCGOperationGridType,WCGOperationGridCache>(new EWCGOperationGridTypeComparer());
    Dictionary<EWCGOperationGridType/*type*/, WCGOperationItemCache> _m_ucOperationItemCacheMap = new Dictionary<EWCGOperationGridType, WCGOperationItemCache>(new EWCGOperationGridTypeComparer());
    WCGGGUIWndCreateBuildingOpBar _m_wCreateBuildingOpBar = null;

    /// <summary>
    /// Starts true, so showAllInfo does nothing until hideAllInfo has run once.
    /// </summary>
    bool _m_bIsAllInfoShow = true;         // 全部info显示

    protected WCGGGUIWndBlood()
        : base(EALUIWndLayer.GAME_WORLD_UI)
    { }
    public WCGGGUIWndCreateBuildingOpBar createBuildingOpBar { get { return _m_wCreateBuildingOpBar; } }
    #region overrided
    protected override string _monoAssetPath
    {
        get { return WCGGGUIMonoBlood.assetPath; }
    }

    protected override string _monoObjName
    {
        get { return WCGGGUIMonoBlood.objName; }
    }

    protected override GarvaFen.ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
    }

    protected override void _onShowWnd()
    {
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
        if(_m_wCreateBuildingOpBar != null)
        {
            _m_wCreateBuildingOpBar.resetWnd();
        }
        // Only the type lookups are dropped here; the pooled grids and items are not discarded,
        // and the skill-grid and progress pools are left untouched.
        _m_ucOperationGridCacheMap.Clear();
        _m_ucOperationItemCacheMap.Clear();
    }

    protected override void _onDiscard()
    {
        if(_m_wCreateBuildingOpBar != null)
        {
            _m_wCreateBuildingOpBar.discard();
        }
        _m_wCreateBuildingOpBar = null;

        // Each pool is discarded and then its field nulled, so the pop methods return null after
        // discard.
        if(_m_cSkillReleaseGridCache != null)
        {
			_m_cSkillReleaseGridCache.discard();
        }
        _m_cSkillReleaseGridCache = null;

        if(_m_ucOperationProgressCache != null)
        {
            _m_ucOperationProgressCache.discard();
        }
        _m_ucOperationProgressCache = null;
        foreach(WCGOperationGridCache tWCGOperationGridCache in _m_ucOperationGridCacheMap.Values)
        {
            tWCGOperationGridCache.discard();
        }
        _m_ucOperationGridCacheMap.Clear();
        foreach (WCGOperationItemCache tWCGOperationItemCache in _m_ucOperationItemCacheMap.Values)
        {
            tWCGOperationItemCache.discard();
        }
        _m_ucOperationItemCacheMap.Clear();
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        
        if(null != wnd.skillReleaseGridMono)
        {
			_m_cSkillReleaseGridCache = new WCGSkillReleaseGridCache(wnd.skillReleaseGridGo , 5, 10);
			_m_cSkillReleaseGridCache.init(wnd.skillReleaseGridMono);
        }

        if(null != wnd.operation_progress)
        {
            _m_ucOperationProgressCache = new WCGOperationProgressCache(wnd.operationProgressParentGo, 5, 10);
            _m_ucOperationProgressCache.init(wnd.operation_progress);
        }
        // Fresh maps replace any earlier ones, so a repeated init starts from empty lookups.
        _m_ucOperationGridCacheMap = new Dictionary<EWCGOperationGridType, WCGOperationGridCache>(new EWCGOperationGridTypeComparer());
        _m_ucOperationItemCacheMap = new Dictionary<EWCGOperationGridType, WCGOperationItemCache>(new EWCGOperationGridTypeComparer());
        if (wnd.operation_grid_ui_list != null)
        {
            WCGGGUIMonoOperationGridUI tCCGGUIMonoOperationGridUI = null;
            WCGOperationGridCache tWCGOperationGridCache;
            WCGOperationItemCache tWCGOperationItemCache;
            for (int i = 0; i < wnd.operation_grid_ui_list.Count; i++)
            {
                tCCGGUIMonoOperationGridUI = wnd.operation_grid_ui_list[i];
                if (tCCGGUIMonoOperationGridUI == null)
                {
                    continue;
                }

                // A grid cache is built for each non-null entry, but only the first entry of a
                // given grid type is stored in the map; later caches of that type are not kept in
                // either map.
                tWCGOperationGridCache = new WCGOperationGridCache(wnd.operationGridParentGo, 5, 10);
                tWCGOperationGridCache.init(tCCGGUIMonoOperationGridUI.operation_grid_mono);

                if(null != tCCGGUIMonoOperationGridUI.operation_grid_mono.itemTemplate)
                {
                    // Item caches are parented to the window mono itself, while grid caches sit
                    // under operationGridParentGo.
                    tWCGOperationItemCache = new WCGOperationItemCache(wnd, 10, 15);
                    tWCGOperationItemCache.init(tCCGGUIMonoOperationGridUI.operation_grid_mono.itemTemplate);
                    // Items are keyed by the same grid type as their grid, and again the first
                    // entry wins.
                    if(!_m_ucOperationItemCacheMap.ContainsKey(tCCGGUIMonoOperationGridUI.operation_grid_type))
                    {
                        _m_ucOperationItemCacheMap.Add(tCCGGUIMonoOperationGridUI.operation_grid_type, tWCGOperationItemCache);
                    }
                }
                if (!_m_ucOperationGridCacheMap.ContainsKey(tCCGGUIMonoOperationGridUI.operation_grid_type))
                {
                    _m_ucOperationGridCacheMap.Add(tCCGGUIMonoOperationGridUI.operation_grid_type, tWCGOperationGridCache);
                }
            }
        }

        if(null != wnd.create_building_op_bar)
        {
            _m_wCreateBuildingOpBar = new WCGGGUIWndCreateBuildingOpBar(wnd.create_building_op_bar);
            // The op bar starts hidden; callers show it and resize it through
            // scaleCreateBuildingOpWnd.
            _m_wCreateBuildingOpBar.hideWnd();
        }
    }
    #endregion

    public WCGGGUIWndOperationProgress popWCGGGUIWndOperationProgress()
    {
        if (_m_ucOperationProgressCache != null)
        {
            return _m_ucOperationProgressCache.popItem();
        }
        return null;
    }

    public void pushWCGGGUIWndOperationProgress(WCGGGUIWndOperationProgress _wnd)
    {
        if(_m_ucOperationProgressCache != null)
        {
            _m_ucOperationProgressCache.pushBackCacheItem(_wnd);
        }
    }

    /// <summary>
    /// Returns null when the actor's grid type has no pool. _actorRef is dereferenced directly, so
    /// it must not be null.
    /// </summary>
    public WCGGGUIWndActorOperationGrid popWCGGGUIWndActorOperationGrid(WCGActorRefObj _actorRef)
    {
        WCGOperationGridCache tWCGOperationGridCache;
        if(_m_ucOperationGridCacheMap.TryGetValue(_actorRef.operation_grid_type, out tWCGOperationGridCache) )
        {
            return tWCGOperationGridCache.popItem();
        }
        return null;
    }

    /// <summary>
    /// A widget whose grid type has no pool is silently not returned to any pool.
    /// </summary>
    public void pushWCGGGUIWndActorOperationGrid(WCGGGUIWndActorOperationGrid _wnd, WCGActorRefObj _actorRef)
    {
        if (_wnd == null || _actorRef == null)
        {
            return;
        }

        WCGOperationGridCache tWCGOperationGridCache;
        if (_m_ucOperationGridCacheMap.TryGetValue(_actorRef.operation_grid_type, out tWCGOperationGridCache))
        {
            tWCGOperationGridCache.pushBackCacheItem(_wnd);
        }
    }

    /// <summary>
    /// Returns null before init or after discard, when the pool field is null.
    /// </summary>
    public WCGGGUIWndActorSkillReleaseGrid popWCGGGUIWndActorSkillReleaseGrid()
    {
        if (_m_cSkillReleaseGridCache != null)
        {
            return _m_cSkillReleaseGridCache.popItem();
        }
        return null;
    }

    public void pushWCGGGUIWndActorSkillReleaseGrid(WCGGGUIWndActorSkillReleaseGrid _wnd)
    {
        if(_wnd == null)
        {
            return;
        }

        if (_m_cSkillReleaseGridCache != null)
        {
            _m_cSkillReleaseGridCache.pushBackCacheItem(_wnd);
        }
    }

    /// <summary>
    /// Unlike the other pop methods, this one also shows the widget before returning it.
    /// </summary>
    public WCGGGUIWndActorOperationItem popWCGGGUIWndActorOperationItem(WCGActorRefObj _actorRef)
    {
        WCGOperationItemCache tWCGOperationItemCache;
        if (_m_ucOperationItemCacheMap.TryGetValue(_actorRef.operation_grid_type, out tWCGOperationItemCache))
        {
            WCGGGUIWndActorOperationItem _replyItem = tWCGOperationItemCache.popItem();
            _replyItem.showWnd();
            return _replyItem;
        }
        return null;
    }

    /// <summary>
    /// Pushing with a ref of a different grid type would return the item to another type's pool, or
    /// drop it if that type has none.
    /// </summary>
    public void pushWCGGGUIWndActorOperationItem(WCGGGUIWndActorOperationItem _itemWnd, WCGActorRefObj _actorRef)
    {
        if(_itemWnd == null || _actorRef == null)
        {
            return;
        }

        WCGOperationItemCache tWCGOperationItemCache;
        if (_m_ucOperationItemCacheMap.TryGetValue(_actorRef.operation_grid_type, out tWCGOperationItemCache))
        {
            tWCGOperationItemCache.pushBackCacheItem(_itemWnd);
        }
    }

    public void scaleCreateBuildingOpWnd(float _scale)
    {
        if(createBuildingOpBar != null)
        {
            createBuildingOpBar.setScale(_scale);
        }
    }

    /// <summary>
    /// Restores all three parent groups to full scale. hideAllInfo zeroes only the operation grid
    /// parent, so the other two groups stay visible while info is hidden.
    /// </summary>
    public void showAllInfo()
    {
        if(_m_bIsAllInfoShow)
        {
            return;
        }
        _m_bIsAllInfoShow = true;
        ALUGUICommon.setUIObjScale(wnd.operationGridParentGo, 1f);
        ALUGUICommon.setUIObjScale(wnd.operationProgressParentGo, 1f);
        ALUGUICommon.setUIObjScale(wnd.skillReleaseGridGo, 1f);
    }

    public void hideAllInfo()
    {
        if(!_m_bIsAllInfoShow)
        {
            return;
        }
        _m_bIsAllInfoShow = false;
        ALUGUICommon.setUIObjScale(wnd.operationGridParentGo, 0f);
    }

    /// <summary>
    /// 根据关卡开关切换运营生产进度中取消按钮的显示状态
    /// </summary>
    public void chgOperationProgressShow()
    {
        WCGGGUIWndOperationProgress tItem = null;
        // The stage switch is read on every call, even when there is no progress cache to update.
        bool tClosedBtnIsShow = _AWCGGStageBattle.instance.BattleMgr.judgeWndEnable(EWCGWndType.OPERATION_PROGRESS_CLOSTBTN);//通关开关。控制是否消停
        if (_m_ucOperationProgressCache == null || _m_ucOperationProgressCache.usedItemList == null)
        {
            return;
        }

        // Only progress items currently in use are updated; items popped later are not touched by
        // this call.
        for (int i = 0; i < _m_ucOperationProgressCache.usedItemList.Count; i++)
        {
            tItem = _m_ucOperationProgressCache.usedItemList[i];
            if (tItem == null)
            {
                continue;
            }

            tItem.chgCancelBtnShow(tClosedBtnIsShow);
        }
    }
}
