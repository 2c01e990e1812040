/*
 * A map remark view holding its type, close delay, Animation and per-group color entries that
 * setColor switches between.
 */
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;

public class WCGGGUIMonoBattleMiniMapRemark : _AALBasicUIWndMono {
    //标记类型
    public EWCGMapRemark remarkType;
    //自动关闭延迟时间
    public float autoCloseDelayTime;

    public Animation anim;

    //不同组颜色下显示的内容
    public List<WCGGGUIMonoMapGroupColorInfo> colorInfo;

    //设置颜色
    public void setColor( long _groupID ) {
        // Each non-null entry's objects get scale 1 when its groupID equals _groupID and 0
        // otherwise, so no match hides all of them.
        if( colorInfo == null ) { return; }
        WCGGGUIMonoMapGroupColorInfo _info = null;
        for( int i = 0; i < colorInfo.Count; i++ ) {
            _info = colorInfo[i];
            if( _info == null ) { continue; }
            ALUGUICommon.setUIObjScale( _info.colorGoList, _info.groupID == _groupID ? 1f : 0f );
        }
    }
}
