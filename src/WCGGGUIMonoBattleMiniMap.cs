/*
 * Declares serializable minimap settings: notice entries with cache bounds, remark entries,
 * group-color entries and drag-remark entries. The minimap view holds these together with its
 * images, parent objects, icon list, colors, trigger tip and scale. Its one lookup,
 * getDragRemarkShowGo, maps a remark type to that type's drag GameObject. The group-color entry
 * inherits groupID from WCGBaseGroupColorInfo, and the remark's setColor compares that field.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using GarvaFen;

//通知部分
[System.Serializable]
public class MiniMapNoticeItem {
    //通知类型
    public EWCGMiniMapNoticeType noticeType;
    //通知mono
    public WCGGGUIMonoBattleMiniMapNotice noticeMono;
    //是否生效
    public bool isVisible;
    //最小缓存数量
    public int min_cache_count = 5;
    //最大缓存数量
    public int max_cache_count = 20;
}

//标记部分
[System.Serializable]
public class MiniMapRemarkItem {
    //标记类型
    public EWCGMapRemark remarkType;
    //标记mono
    public WCGGGUIMonoBattleMiniMapRemark remarkMono;
}

//组颜色信息
[System.Serializable]
public class WCGGGUIMonoMapGroupColorInfo : WCGBaseGroupColorInfo {
    //颜色go列表
    public List< GameObject > colorGoList;

    //处理显示数据
    public List< GameObject > selfShowGo;
}

//拖拽标记项信息
[System.Serializable]
public class MiniMapDragRemarkShowInfo {
    //标记类型
    public EWCGMapRemark remarkType;
    //标记Go
    public GameObject dragRemarkGo;
}

/// <summary>
/// remarkDragShowInfoList is the only field this class reads itself; the other fields are only
/// stored here.
/// </summary>
public class WCGGGUIMonoBattleMiniMap: _AALBasicUIWndMono {

    //不同战斗状态获取的stroyboard键值
    public List<WCGBattleWndViewTypeGOInfo> viewTypeGoInfoList;

    //相关显示的父物体
    public GameObject parentGo;

    //动态通知
    public List<MiniMapNoticeItem> miniMapNoticeList;

    //地图材质
    public RawImage miniMapRawImage;
    public RawImage miniMapMask;

    //通知父物体
    public GameObject noticeParentGo;
    //标记父物体
    public GameObject remarkParentGo;

    //图标父物体
    public GameObject iconParent;
    //迷雾的图标父物体
    public GameObject iconParentForFogView;
    //英雄图标父物体
    public GameObject iconHeroParent;
    //建筑图标父物体
    public GameObject iconBuildParent;
    //列表
    public List<WCGGGUIMonoBattleMiniMapIcon> iconList;
    //颜色列表
    public List<Color> colorList;

    //战斗触发点提示父级Transform
    public Transform battleTriggerTipParent;
    //战斗触发点提示
    public WCGGGUIMonoBattleTriggerTip battleTriggerTip;

    //缩放比例
    public float scale;

    //地图标记信息 (标记按组分开)
    public List< MiniMapRemarkItem > remarkList;

    //拖拽标记父GO下的子GO视图
    public List< MiniMapDragRemarkShowInfo > remarkDragShowInfoList;

    /// <summary>
    /// Scans the list and returns the first entry whose remarkType matches, so later duplicates of
    /// the same type are never reached. Null entries are skipped, and a null list or no match gives
    /// null. An entry with an unassigned dragRemarkGo still matches and so also returns null.
    /// </summary>
    public GameObject getDragRemarkShowGo( EWCGMapRemark _remarkType ) {
        if( remarkDragShowInfoList == null ) { return null; }
        MiniMapDragRemarkShowInfo _info = null;
        for( int i = 0; i < remarkDragShowInfoList.Count; i++ ) {
            _info = remarkDragShowInfoList[i];
            if( _info == null ) { continue; }
            if( _info.remarkType == _remarkType ) {
                return _info.dragRemarkGo;
            }
        }
        return null;
    }

}//WCGGGUIMonoBattleMiniMap
