/*
 * Declares a mapping from room type to asset path info, and the shared record view with its id,
 * time, buttons, result rects, scores and a parent for room-type content. getRoomTypeAssetPathInfo
 * picks the asset info for a given room type.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;
using System.Collections.Generic;
using System;

//房间类型对应的显示
[System.Serializable]
public class WCGRecordRoomTypeShowInfo {
    //房间类型
    public EWCGRoomType roomType;
    //资源关联信息
    public WCGCommonAssetPathInfo asset_path_info;
}

//战报条目界面
public class WCGGGUIMonoRecordBase : _AALBasicUIWndMono {
    //回放编号
    public Text txtRecordId;
    //剩余时间
    public Text txtleftTime;
    //导出按钮
    public GameObject btnExport;
    //回放按钮
    public GameObject btnReplay;
    //查看详情按钮
    public GameObject btnViewDetail;
    //查看详情按钮
    public RectTransform rectViewDetail;

    //胜利显示
    public RectTransform rectSuccess;
    //失败显示
    public RectTransform rectFail;
    //平局显示
    public RectTransform rectDraw;
    //观察者显示
    public RectTransform rectOb;

    //使用时间
    public Text txtUseTime;
    //自己分数
    public Text txtSelfScore;
    //分数
    public Text txtEnemyScore;

    //父级
    public RectTransform parentForRoomTypeShow;
    //房间类型对应的显示
    public List<WCGRecordRoomTypeShowInfo> roomTypeShowInfoList;

    /// <summary>
    /// Scans in order and returns the first usable entry whose roomType matches, or null for a
    /// missing list or no match.
    /// </summary>
    public WCGCommonAssetPathInfo getRoomTypeAssetPathInfo( EWCGRoomType _roomType ) {
        if( roomTypeShowInfoList == null ) { return null; }
        WCGRecordRoomTypeShowInfo _info = null;
        for( int i = 0; i < roomTypeShowInfoList.Count; i++ ) {
            _info = roomTypeShowInfoList[i];
            // Entries lacking the info, assetPath or wndObjName are skipped before the type is
            // checked. So an incomplete entry for a type lets a later complete entry for the same
            // type win.
            if( _info == null || _info.asset_path_info == null || string.IsNullOrEmpty( _info.asset_path_info.assetPath ) || string.IsNullOrEmpty( _info.asset_path_info.wndObjName ) ) { continue; }
            if( _info.roomType == _roomType ) {
                return _info.asset_path_info;
            }
        }
        return null;
    }
}//WCGGGUIMonoRecordBase
