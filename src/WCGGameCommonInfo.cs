/*
 * Loads a shared WCGSOGameCommonInfo asset through WCGGameResCore and uses it for two jobs:
 * switching UI graphics to and from a gray material, and pooling battle UI prefabs. iniAllCache
 * builds pools from the asset's prefabs: one team skill prompt pool, one team skill range tag
 * pool, one skill range indicator pool, one pool per listed effect range type and one per listed
 * map remark. The pop and pushback pairs hand items out and take them back. Before iniAllCache, or
 * after clearAllCache, the pool fields are null, so pops return null and pushbacks are ignored.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using GarvaFen;

public class WCGGameCommonInfo : _ATALBasicSingleRefObj<WCGSOGameCommonInfo> {
    protected static WCGGameCommonInfo _g_instance = new WCGGameCommonInfo ();
    protected WCGTeamSkillPromptCache _m_cTeamSkillPromptCache;
    protected Dictionary<EWCGMapRemark, WCGBattleRemarkPromptCache> _m_dBattleRemarkCacheMap;
    protected WCGRangeTagCache _m_cRangeTagCache;
    protected WCGRangeTagCache _m_cTeamSkillRangeTagCache;
    protected Dictionary<EWCGEffectRangeType, WCGRangeTagCache> _m_cSkillIndicatorCacheMap;
    /// <summary>
    /// This is the root object passed to every map-remark pool; it is kept across scene loads.
    /// </summary>
    protected GameObject _m_gBattleRemarkCacheRoot;
    /// <summary>
    /// This flag guards iniAllCache and clearAllCache so each runs once per build and tear-down
    /// cycle.
    /// </summary>
    protected bool _m_bIsInit = false;

    public static WCGGameCommonInfo instance {
        get {
            if (null == _g_instance) {
                _g_instance = new WCGGameCommonInfo ();
            }
            return _g_instance;
        }
    }

    protected override GarvaFen.ALResourceCore _resCore { get { return WCGGameResCore.instance; } }

    protected override string _resPath { get { return WCGSOGameCommonInfo.assetPath; } }

    protected override string _objName { get { return WCGSOGameCommonInfo.objName; } }

    public static void grayImage(Image _img) {
        // When _img is not null, instance.obj.guiGrayMat is read, so the common-info asset must
        // already be loaded. If the gray material is already set, the assignment is skipped.
        if (null == _img || _img.material == instance.obj.guiGrayMat) {
            return;
        }
        _img.material = instance.obj.guiGrayMat;
    }

    public static void grayImage(RawImage _img) {
        if (null == _img || _img.material == instance.obj.guiGrayMat) {
            return;
        }
        _img.material = instance.obj.guiGrayMat;
    }

    /// <summary>
    /// The MaskableGraphic overload covers any other masked UI graphic and follows the same rule as
    /// the Image and RawImage versions.
    /// </summary>
    public static void grayImage(MaskableGraphic _img) {
        if (null == _img || _img.material == instance.obj.guiGrayMat) {
            return;
        }
        _img.material = instance.obj.guiGrayMat;
    }

    /// <summary>
    /// Clears whatever custom material is set, gray or not, so the graphic falls back to its
    /// default UI material.
    /// </summary>
    public static void disgrayImage(Image _img) {
        if (null == _img || null == _img.material) {
            return;
        }
        _img.material = null;
    }

    public static void disgrayImage(RawImage _img) {
        if (null == _img || null == _img.material) {
            return;
        }
        _img.material = null;
    }

    public static void disgrayImage(MaskableGraphic _img) {
        if (null == _img || null == _img.material) {
            return;
        }
        _img.material = null;
    }

    /// <summary>
    /// Returns null when the asset had no team_skill_prompt or iniAllCache has not built the pool.
    /// </summary>
    public WCGTeamSkillPromptMono popTeamSkillPrompt() {
        WCGTeamSkillPromptMono ret_item = null;
        if (_m_cTeamSkillPromptCache != null) {
            ret_item = _m_cTeamSkillPromptCache.popItem();
        }
        return ret_item;
    }

    /// <summary>
    /// Null items and a missing pool are ignored, so an item pushed back after clearAllCache is
    /// dropped instead of cached.
    /// </summary>
    public void pushbackTeamSkillPrompt(WCGTeamSkillPromptMono _teamSkillPrompt) {
        if (null == _teamSkillPrompt) {
            return;
        }
        if (_m_cTeamSkillPromptCache == null) {
            return;
        }
        _m_cTeamSkillPromptCache.pushBackCacheItem(_teamSkillPrompt);
    }

    /// <summary>
    /// Turns the popped item's game object on through setGameObjEnable before handing it out.
    /// </summary>
    public _AWCGBasicRangeTagMono popSkillRangeTag() {
        _AWCGBasicRangeTagMono ret_item = null;
        if (_m_cRangeTagCache != null) {
            ret_item = _m_cRangeTagCache.popItem();
            GarvaFen.ALUGUICommon.setGameObjEnable(ret_item, true);
        }
        return ret_item;
    }

    public void pushbackSkillRangeTag(_AWCGBasicRangeTagMono _item) {
        if (null == _item) {
            return;
        }
        if (_m_cRangeTagCache == null) {
            return;
        }
        _m_cRangeTagCache.pushBackCacheItem(_item);
    }

    /// <summary>
    /// Draws from the pool built with EWCGEffectRangeType.TEAM from team_skill_prefab.
    /// </summary>
    public _AWCGBasicRangeTagMono popTeamSkillRangeTag() {
        _AWCGBasicRangeTagMono ret_item = null;
        if (_m_cTeamSkillRangeTagCache != null) {
            ret_item = _m_cTeamSkillRangeTagCache.popItem();
            GarvaFen.ALUGUICommon.setGameObjEnable(ret_item, true);
        }
        return ret_item;
    }

    public void pushbackTeamSkillRangeTag(_AWCGBasicRangeTagMono _item) {
        if (null == _item) {
            return;
        }
        if (_m_cTeamSkillRangeTagCache == null) {
            return;
        }
        _m_cTeamSkillRangeTagCache.pushBackCacheItem(_item);
    }
    /// <summary>
    /// Finds the pool for _rangType; a type with no entry in skill_indicator_list gives no pool and
    /// a null result.
    /// </summary>
    public _AWCGBasicRangeTagMono popSkillIndicatorItem(EWCGEffectRangeType _rangType) {
        _AWCGBasicRangeTagMono ret_item = null;
        WCGRangeTagCache range_tag_cache = getSkillIndicatorCache(_rangType);
        if (range_tag_cache != null) {
            ret_item = range_tag_cache.popItem();
            GarvaFen.ALUGUICommon.setGameObjEnable(ret_item, true);
        }
        return ret_item;
    }

    /// <summary>
    /// The item goes back to the pool for _rangType, so pass the type it was popped with to keep
    /// each pool to one kind of item.
    /// </summary>
    public void pushbackSkillTrackingITag(EWCGEffectRangeType _rangType, _AWCGBasicRangeTagMono _item) {
        if (null == _item) {
            return;
        }
        WCGRangeTagCache tracking_cache = getSkillIndicatorCache(_rangType);
        if (tracking_cache == null) {
            return;
        }
        tracking_cache.pushBackCacheItem(_item);
    }

    /// <summary>
    /// Works like popSkillIndicatorItem, but keyed by map remark type and drawing from the remark
    /// pools.
    /// </summary>
    public WCGBattleRemarkPromptMono popBattleRemarkPromptItem(EWCGMapRemark _rangType) {
        WCGBattleRemarkPromptMono ret_item = null;
        WCGBattleRemarkPromptCache range_tag_cache = getBattleRemarkCache(_rangType);
        if (range_tag_cache != null) {
            ret_item = range_tag_cache.popItem();
            GarvaFen.ALUGUICommon.setGameObjEnable(ret_item, true);
        }
        return ret_item;
    }

    /// <summary>
    /// Null items, or remark types that have no pool, are ignored.
    /// </summary>
    public void pushbackBattleRemarkPrompt(EWCGMapRemark _rangType, WCGBattleRemarkPromptMono _item) {
        if (null == _item) {
            return;
        }
        WCGBattleRemarkPromptCache tracking_cache = getBattleRemarkCache(_rangType);
        if (tracking_cache == null) {
            return;
        }
        tracking_cache.pushBackCacheItem(_item);
    }

    /// <summary>
    /// Returns null while the map is not built, before iniAllCache or after clearAllCache.
    /// </summary>
    protected WCGRangeTagCache getSkillIndicatorCache(EWCGEffectRangeType _rangType) {
        WCGRangeTagCache ret_item = null;
        // TryGetValue leaves ret_item null when the key is absent.
        if (_m_cSkillIndicatorCacheMap != null) _m_cSkillIndicatorCacheMap.TryGetValue(_rangType, out ret_item);
        return ret_item;        
    }
    /// <summary>
    /// Returns null before iniAllCache, after clearAllCache, or for a remark type that was not
    /// listed in the asset.
    /// </summary>
    protected WCGBattleRemarkPromptCache getBattleRemarkCache(EWCGMapRemark _mapMark) {
        WCGBattleRemarkPromptCache ret_item = null;
        if (_m_dBattleRemarkCacheMap != null) _m_dBattleRemarkCacheMap.TryGetValue(_mapMark, out ret_item);
        return ret_item;
    }


    public void iniAllCache(Action _doneDelegate) {
        // If the pools are already built, or the asset is not loaded, the callback runs right away
        // and nothing is built. When obj is null the flag stays false, so calling again after the
        // asset loads still builds the pools.
        if (_m_bIsInit || null==obj) {
            if (_doneDelegate != null) {
                _doneDelegate();
            }
            return;
        }
        // The flag is set first so any repeat call returns early.
        _m_bIsInit = true;

        
        // Each single pool is created only when its prefab is set; otherwise the field stays null
        // and its pop returns null.
        if (obj.team_skill_prompt != null) {
            _m_cTeamSkillPromptCache = new WCGTeamSkillPromptCache ();
            _m_cTeamSkillPromptCache.init (obj.team_skill_prompt);
        }

        if (obj.team_skill_prefab != null) {
            _m_cTeamSkillRangeTagCache = new WCGRangeTagCache (EWCGEffectRangeType.TEAM);
            _m_cTeamSkillRangeTagCache.init (obj.team_skill_prefab);
        }

        if (obj.skill_range_indicator!=null) {
            _m_cRangeTagCache = new WCGRangeTagCache (EWCGEffectRangeType.NONE);
            _m_cRangeTagCache.init (obj.skill_range_indicator);
        }

        //Tracking
        _m_cSkillIndicatorCacheMap = new Dictionary<EWCGEffectRangeType, WCGRangeTagCache> (new EWCGEffectRangeTypeComparer ());
        // The map above is created even when the list is null, so per-type lookups return null
        // instead of failing.
        if (obj.skill_indicator_list != null) {
            WCGMonoSkillIndicator item_info = null;
            WCGRangeTagCache tagCache = null;
            for (int i = 0; i < obj.skill_indicator_list.Count; ++i) {
                item_info = obj.skill_indicator_list [i];
                if (item_info == null) {
                    continue;
                }
                // The first entry for a range type wins. A later entry with the same rangeType is
                // logged as an error and skipped, so two entries of one type yield a single pool.
                if (_m_cSkillIndicatorCacheMap.ContainsKey (item_info.rangeType)) {
                    Debug.LogError ("Multi range type: " + item_info.rangeType);
                    continue;
                }
                tagCache = new WCGRangeTagCache (item_info.rangeType);
                tagCache.init (item_info.tagMono);
                _m_cSkillIndicatorCacheMap.Add (item_info.rangeType , tagCache);
            }
       }

       //BattleRemark
        _m_dBattleRemarkCacheMap = new Dictionary<EWCGMapRemark, WCGBattleRemarkPromptCache> ();
        // The root is created even when the remark list is null, and it is passed to each remark
        // pool's constructor.
        _m_gBattleRemarkCacheRoot = new GameObject ();
        _m_gBattleRemarkCacheRoot.name = "BattleRemarkPromptCache";
        UnityEngine.Object.DontDestroyOnLoad ( _m_gBattleRemarkCacheRoot );
        if (obj.battle_remark_prompt_list != null) {
            WCGMonoBattleRemarkPromptInfo item_info = null;
            WCGBattleRemarkPromptCache battleRemarkCache = null;
            for (int i = 0; i < obj.battle_remark_prompt_list.Count; ++i) {
                item_info = obj.battle_remark_prompt_list [i];
                if (item_info == null) {
                    continue;
                }
                // Duplicate remark types follow the same rule: the first entry is kept and later
                // ones are logged and skipped.
                if (_m_dBattleRemarkCacheMap.ContainsKey (item_info.mapRemarkType)) {
                    Debug.LogError ("Multi range type: " + item_info.mapRemarkType);
                    continue;
                }
                battleRemarkCache = new WCGBattleRemarkPromptCache (_m_gBattleRemarkCacheRoot);
                battleRemarkCache.init (item_info.battleRemarkMono);
                _m_dBattleRemarkCacheMap.Add (item_info.mapRemarkType , battleRemarkCache);
            }
        }
            
        // The callback runs only after every pool has been built.
        if (_doneDelegate != null) {
            _doneDelegate ();
        }
    }
    /// <summary>
    /// Does nothing unless iniAllCache has built the pools. It discards each pool, then nulls the
    /// fields so later pops return null and pushbacks are dropped.
    /// </summary>
    public void clearAllCache() {
        if (!_m_bIsInit) {
            return;
        }
        // Clearing the flag lets a later iniAllCache rebuild everything.
        _m_bIsInit = false;
        
        if (_m_cTeamSkillPromptCache != null) {
            _m_cTeamSkillPromptCache.discard();
        }
        _m_cTeamSkillPromptCache = null;

        if (_m_cRangeTagCache != null) {
            _m_cRangeTagCache.discard ();
        }
        _m_cRangeTagCache = null;

        if (_m_cTeamSkillRangeTagCache != null) {
            _m_cTeamSkillRangeTagCache.discard ();
        }
        _m_cTeamSkillRangeTagCache = null;

        if (_m_cSkillIndicatorCacheMap != null) {
            // Each pool is discarded before the map is emptied and then released.
            foreach (var cache in _m_cSkillIndicatorCacheMap.Values) {
                cache.discard ();
            }
            _m_cSkillIndicatorCacheMap.Clear ();
        }
        _m_cSkillIndicatorCacheMap = null;

        if (_m_dBattleRemarkCacheMap != null) {
            foreach (var cache in _m_dBattleRemarkCacheMap.Values) {
                cache.discard ();
            }
            _m_dBattleRemarkCacheMap.Clear ();
        }
        _m_dBattleRemarkCacheMap = null;
    }

}
