/*
 * Hands out actor views with a pooled 2D or 3D model attached, and takes views and models back. A
 * single view cache supplies the views. Two dictionaries keyed by the merged mainId and subId hold
 * one model cache per model index. When no model cache exists yet for an index, the model is
 * loaded through the battle manager's preload manager and the cache is built inside the load
 * callback, so the view can be returned before its model is attached. discard releases every cache
 * and both roots.
 */
using UnityEngine;
using System.Collections.Generic;
using GarvaFen;

/// <summary>
/// 这个画面拥有的 WCGActorModel实例对象池
/// </summary>
public class WCGActorModelCacheMgr
{
    /// <summary>
    /// Keyed by ALCommon.mergeInt(mainId, subId); entries are added only inside the preload
    /// callbacks in popItem.
    /// </summary>
    private Dictionary<long, WCGActor3DModelCache> _m_d3DModelCacheMap = new Dictionary<long, WCGActor3DModelCache>();
    private Dictionary<long, WCGActor2DModelCache> _m_d2DModelCacheMap = new Dictionary<long, WCGActor2DModelCache>();
    WCGBattleMgr _m_sBattleMgr;
    private WCGActorViewCache _m_vcActorViewCache;
    /// <summary>
    /// Template handed to the view cache's init, kept so that discard can release it too.
    /// </summary>
    private WCGActorView _m_avTempView = null;
    GameObject _m_g2DRootGo;
    GameObject _m_g3DRootGo;

    public WCGActorModelCacheMgr(WCGBattleMgr _mgr)
    {
        _m_sBattleMgr = _mgr;
        _m_g2DRootGo = new GameObject();
        _m_g2DRootGo.name = "2DModel_Root";
        // Both roots sit far below the world origin, and DontDestroyOnLoad keeps them alive across
        // scene loads until discard releases them.
        _m_g2DRootGo.transform.position = Vector3.up * -10000.0f;
        _m_g3DRootGo = new GameObject();
        _m_g3DRootGo.name = "3DModel_Root";
        _m_g3DRootGo.transform.position = Vector3.up * -10000.0f;
        GameObject.DontDestroyOnLoad(_m_g2DRootGo);
        GameObject.DontDestroyOnLoad(_m_g3DRootGo);
    }

    public WCGActorView popItem(WCGActorRefObj _actor, int _level, WCGActorLevel _levelInfo, WCGSkinPropertyRefObj _skinRef)
    {
        // Picks the model index from the skin when one is given, otherwise from the level info, in
        // both cases honouring the low-clarity setting. The model type always comes from the level
        // info.
        return popItem(_actor, _level, _levelInfo, _levelInfo.model_type, (_skinRef == null ? _levelInfo.getModelIdx(WCGGameSetting.instance.usingLowActorClarity) : _skinRef.getModelIdx(WCGGameSetting.instance.usingLowActorClarity)), _skinRef);
    }

    public WCGActorView popItem(WCGActorRefObj _actor, int _level, WCGActorLevel _levelInfo, EWCGModelType _modelType, WCGModelIndex _modelIndex, WCGSkinPropertyRefObj _skinRef)
    {
        // The view cache and its template are built lazily on the first pop, so pushBackCacheItem
        // relies on at least one earlier popItem.
        if (null == _m_vcActorViewCache)
        {
            _m_vcActorViewCache = new WCGActorViewCache();
            _m_avTempView = new WCGActorView();
            _m_vcActorViewCache.init(_m_avTempView);
        }

        WCGActorView oRet = _m_vcActorViewCache.popItem();
        // Captured before any asynchronous load. The callbacks below attach a model only if the
        // view's modelSerialize still equals this value when they run, so a view whose serial
        // changed in the meantime is left alone.
        int iModelSerialize = oRet.modelSerialize;
        if (null != oRet.Trans)
        {
            // Detaches the popped view from the pool root and restores unit scale before basic
            // info is set.
            oRet.Trans.SetParent(null);
            oRet.Trans.localScale = Vector3.one;
        }

        oRet.initBasicInfo(_actor, _levelInfo);
        if (_modelType == EWCGModelType.MODEL_2D)
        {
            WCGActor2DModelCache oCache = null;
            long lKey = ALCommon.mergeInt(_modelIndex.mainId, _modelIndex.subId);
            if (_m_d2DModelCacheMap.TryGetValue(lKey, out oCache))
            {
                // Fast path: the model cache already exists, so a pooled copy is attached
                // synchronously.
                oRet.set2DModel(_modelIndex, oCache.popItem());
            }
            else
            {
                _m_sBattleMgr.PreloadMgr.LoadActor(_actor, _level, _levelInfo, _skinRef, delegate()
                {
                    WCGActor2DModelCache _cache = null;
                    // Re-checked inside the callback because another popItem for the same key may
                    // have created the cache while this load was pending.
                    if (!_m_d2DModelCacheMap.TryGetValue(lKey, out _cache))
                    {
                        _cache = new WCGActor2DModelCache(_modelIndex, _m_g2DRootGo);
                        // The cache is added to the map before the preloaded model is looked up.
                        // The template component is then taken from that preloaded object.
                        _m_d2DModelCacheMap.Add(lKey, _cache);

                        //创建对象池
                        GameObject go = _m_sBattleMgr.PreloadMgr.GetModel(_modelIndex, true);
                        if (null == go)
                        {
                            Debug.LogError("Can not Find preload model for " + _modelIndex.mainId + "-" + _modelIndex.subId);
                            return;
                        }
                        WCGActorModel goObj = go.GetComponent<WCGActorModel>();
                        if (null == goObj)
                        {
                            Debug.LogError("Can not Find ActorModel for 2d model for " + _modelIndex.mainId + "-" + _modelIndex.subId);
                            return;
                        }
                        _cache.init(goObj);
                        if (iModelSerialize == oRet.modelSerialize)
                        {
                            oRet.set2DModel(_cache.modelIndex, _cache.popItem());
                            // Scale is refreshed after attaching because the cache's reset leaves
                            // returned copies at zero scale.
                            oRet.refreshModelScale();
                        }
                    }
                    else
                    {
                        if (iModelSerialize == oRet.modelSerialize)
                        {
                            oRet.set2DModel(_cache.modelIndex, _cache.popItem());
                            oRet.refreshModelScale();
                        }
                    }
                } );
            }
        }
        else if (_modelType == EWCGModelType.MODEL_3D)
        {
            // Mirrors the 2D branch. Any other model type leaves the view with only its basic info
            // and no model.
            WCGActor3DModelCache oCache = null;
            long lKey = ALCommon.mergeInt(_modelIndex.mainId, _modelIndex.subId);
            if (_m_d3DModelCacheMap.TryGetValue(lKey, out oCache))
            {
                oRet.set3DModel(_modelIndex, oCache.popItem());
            }
            else
            {
                _m_sBattleMgr.PreloadMgr.LoadActor(_actor, _level, _levelInfo, _skinRef, delegate()
                {
                    WCGActor3DModelCache _cache = null;
                    if (!_m_d3DModelCacheMap.TryGetValue(lKey, out _cache))
                    {
                        _cache = new WCGActor3DModelCache(_modelIndex, _m_g3DRootGo);
                        _m_d3DModelCacheMap.Add(lKey, _cache);

                        GameObject go = _m_sBattleMgr.PreloadMgr.GetModel(_modelIndex, true);
                        if (null == go)
                        {
                            Debug.LogError("Can not Find preload model for " + _modelIndex.mainId + "-" + _modelIndex.subId);
                            return;
                        }
                        WCGActorRace goObj = go.GetComponent<WCGActorRace>();
                        if (null == goObj)
                        {
                            Debug.LogError("Can not Find WCGActorRace for 3d model for " + _modelIndex.mainId + "-" + _modelIndex.subId);
                            return;
                        }
                        _cache.init(goObj);
                        if (iModelSerialize == oRet.modelSerialize)
                        {
                            oRet.set3DModel(_modelIndex, _cache.popItem());
                            oRet.refreshModelScale();
                        }
                    }
                    else
                    {
                        if (iModelSerialize == oRet.modelSerialize)
                        {
                            oRet.set3DModel(_modelIndex, _cache.popItem());
                            oRet.refreshModelScale();
                        }
                    }
                    
                } );
            }
        }

        // May be returned before its model is attached while a load is pending.
        return oRet;
    }

    public void pushBackCacheItem(WCGActorView _view)
    {
        if (null == _view)
        {
            return;
        }

        // Only the view goes back here; models have their own push-back methods.
        _m_vcActorViewCache.pushBackCacheItem(_view);
    }

    public void pushBack2DCacheItem(WCGModelIndex _model, WCGActorModel _go)
    {
        if (null == _go || null == _model)
        {
            return;
        }
        WCGActor2DModelCache oCache = null;
        long lKey = ALCommon.mergeInt(_model.mainId, _model.subId);
        if (_m_d2DModelCacheMap.TryGetValue(lKey, out oCache))
        {
            oCache.pushBackCacheItem(_go);
        }
        else
        {
            // No cache exists for this index, so the model is released rather than pooled.
            ALCommon.releaseGameObj(_go);
        }
    }

    public void pushBack3DCacheItem(WCGModelIndex _model, WCGActorRace _go)
    {
        if (null == _go || null == _model)
        {
            return;
        }

        WCGActor3DModelCache oCache = null;
        long lKey = ALCommon.mergeInt(_model.mainId, _model.subId);
        if (_m_d3DModelCacheMap.TryGetValue(lKey, out oCache))
        {
            oCache.pushBackCacheItem(_go);
        }
        else
        {
            ALCommon.releaseGameObj(_go);
        }
    }

    public void discard()
    {
        if (_m_vcActorViewCache != null)
        {
            _m_vcActorViewCache.discard();
            _m_avTempView.discard();
        }
        _m_vcActorViewCache = null;
        _m_avTempView = null;

        // Model caches are discarded before the two roots their copies hang under are released.
        foreach (WCGActor2DModelCache oCache in _m_d2DModelCacheMap.Values)
        {
            oCache.discard();
        }
        _m_d2DModelCacheMap.Clear();
        
        foreach (WCGActor3DModelCache oCache in _m_d3DModelCacheMap.Values)
        {
            oCache.discard();
        }
        _m_d3DModelCacheMap.Clear();

        ALCommon.releaseGameObj(_m_g2DRootGo);
        _m_g2DRootGo = null;
        ALCommon.releaseGameObj(_m_g3DRootGo);
        _m_g3DRootGo = null;
    }
}
