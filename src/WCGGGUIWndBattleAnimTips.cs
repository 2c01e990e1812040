/*
 * Keeps a pool of kill tips and shows one whenever a tower, base or normal building is destroyed.
 * The pool is built from the mono's tip object in _onWndInitDone, so any show call made before
 * then, or after a discard, does nothing. Each show call pops an item, starts its animation and
 * schedules a task. After a delay taken from the tip object, that task pushes the item back to the
 * pool, which frees it for the next event.
 */
using GarvaFen;
using UnityEngine;

public class WCGGGUIWndBattleAnimTips : _AWCGGGUIBasicWnd<WCGGGUIMonoBattleAnimTips> {

    private WCGBuildAnimTipUICache _m_ucBuildDestoryAnimCacheTip;
    
    protected WCGGGUIWndBattleAnimTips()
        : base(GarvaFen.EALUIWndLayer.ADDITION) {
            _m_ucBuildDestoryAnimCacheTip = null;
    }

    /// <summary>
    /// The static initializer creates the instance eagerly; the getter only rebuilds it if the
    /// field is null.
    /// </summary>
    private static WCGGGUIWndBattleAnimTips _g_instance = new WCGGGUIWndBattleAnimTips();
    public static WCGGGUIWndBattleAnimTips instance {
        get {
            if (_g_instance == null) {
                _g_instance = new WCGGGUIWndBattleAnimTips();
            }
            return _g_instance;
        }
    }

    protected override string _monoAssetPath {
        get { return WCGGGUIMonoBattleAnimTips.assetPath; }
    }

    protected override string _monoObjName {
        get { return WCGGGUIMonoBattleAnimTips.objName; }
    }

    protected override ALResourceCore _resourceCore {
        get { return WCGGameResCore.instance; }
    }

    protected override void _onShowWnd() {

    }

    protected override void _onHideWnd() {

    }

    protected override void _onReset() {

    }

    protected override void _onDiscard() {
        if (_m_ucBuildDestoryAnimCacheTip != null)
        {
            _m_ucBuildDestoryAnimCacheTip.discard();
        }

        _m_ucBuildDestoryAnimCacheTip = null;
    }

    protected override void _onWndInitDone() {
        if (null == wnd)
            return;

        // The pool bounds come from the mono's min_cache_count and max_cache_count.
        _m_ucBuildDestoryAnimCacheTip = new WCGBuildAnimTipUICache(wnd, wnd.min_cache_count, wnd.max_cache_count);
        _m_ucBuildDestoryAnimCacheTip.init(wnd.tipObj);

    }

    public void showTowerBeDestory(WCGGTextureIndex _killer, WCGGTextureIndex _beKiller) {
        if (_m_ucBuildDestoryAnimCacheTip == null)
        {
            return;
        }

        WCGGGUIWndBattleAnimTipItem tipItem = _m_ucBuildDestoryAnimCacheTip.popItem();
        // A null item ends the call, so that event gets no tip.
        if (tipItem == null)
        {
            return;
        }

        tipItem.showTowerAnim(_killer, _beKiller);

        ALMonoTaskMgr.instance.addMonoTask(new ALCommonActionMonoTask(() =>
        {
            // The cache may be discarded before the delay elapses, so the task checks it before
            // pushing the item back.
            if (_m_ucBuildDestoryAnimCacheTip != null)
                _m_ucBuildDestoryAnimCacheTip.pushBackCacheItem(tipItem);
        }), wnd.tipObj.scoreAnimDisableTime);
    }

    public void showBaseBeDestroy(WCGGTextureIndex _killer, WCGGTextureIndex _beKiller) {
        if (_m_ucBuildDestoryAnimCacheTip == null)
        {
            return;
        }
        WCGGGUIWndBattleAnimTipItem tipItem = _m_ucBuildDestoryAnimCacheTip.popItem();
        if (tipItem == null)
        {
            return;
        }

        tipItem.showBaseAnim(_killer, _beKiller);

        ALMonoTaskMgr.instance.addMonoTask(new ALCommonActionMonoTask(() =>
        {
            if (_m_ucBuildDestoryAnimCacheTip != null)
                _m_ucBuildDestoryAnimCacheTip.pushBackCacheItem(tipItem);
        }), wnd.tipObj.baseAnimDisableTime);
    }

    public void showNormalBuildBeDestroy(WCGGTextureIndex _killer, WCGGTextureIndex _beKiller)
    {
        if (_m_ucBuildDestoryAnimCacheTip == null)
        {
            return;
        }
        WCGGGUIWndBattleAnimTipItem tipItem = _m_ucBuildDestoryAnimCacheTip.popItem();
        if (tipItem == null)
        {
            return;
        }

        tipItem.showNormalUnitAnim(_killer, _beKiller);

        // The normal-building tip goes back to the pool after baseAnimDisableTime, the same delay
        // the base tip uses.
        ALMonoTaskMgr.instance.addMonoTask(new ALCommonActionMonoTask(() =>
        {
            if (_m_ucBuildDestoryAnimCacheTip != null)
                _m_ucBuildDestoryAnimCacheTip.pushBackCacheItem(tipItem);
        }), wnd.tipObj.baseAnimDisableTime);
    }
}
