/*
 * Declares per-relation cache bounds and an icon view with its type, images and cache settings.
 * getRelateCount finds the bounds for one relation type, while the view's own min and max defaults
 * (10 and 50) sit beside them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using GarvaFen;

//不同战斗关系的缓存数量
[System.Serializable]
public class WCGMiniMapIconCacheCount {
    public EWCGRelationType groupType;
    //最小缓存数量
    public int min_cache_count = 1;
    //最大缓存数量
    public int max_cache_count = 10;
}

public class WCGGGUIMonoBattleMiniMapIcon: _AALBasicUIWndMono {

    //图标类型
    public EWCGMiniMapIconType iconType;

    //图标材质
    public Image iconImage;
    //英雄图标材质
    public Image heroIcon;

    //不同关系的缓存数量
    public List< WCGMiniMapIconCacheCount > cacheCountInfo;
    //最小缓存数量
    public int min_cache_count = 10;
    //最大缓存数量
    public int max_cache_count = 50;

    /// <summary>
    /// Returns the first entry whose groupType equals _relate, or null when the list is missing or
    /// has no such entry. Entries are read without a null check, so every element must be assigned.
    /// </summary>
    public WCGMiniMapIconCacheCount getRelateCount( EWCGRelationType _relate ) {
        if( cacheCountInfo == null ) { return null; }
        WCGMiniMapIconCacheCount _info = null;
        for( int i = 0; i < cacheCountInfo.Count; i++ ) {
            _info = cacheCountInfo[i];
            if( _info.groupType == _relate ) {
                return _info;
            }
        }
        return null;
    }
}//WCGGGUIMonoBattleMiniMapIcon
