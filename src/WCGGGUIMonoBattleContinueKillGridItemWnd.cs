/*
 * A grid item holding a kill-count text, a fade-out countdown value, an Animation, objects to
 * show, an icon, a name and its own threshold list; getStepKey turns a kill count into a step key.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using GarvaFen;


public class WCGGGUIMonoBattleContinueKillGridItemWnd: _TALUGUIMonoGridItem {
    public Text actorKillNumText;
    //淡出动画停止后的消失的倒计时
    public long fadeOutAnimShowCountDownTime;

    public Animation anim;
    public List<GameObject> selfShowList;

    //头像
    public RawImage imgIcon;
    //名字
    public Text txtName;

    //不同阶段的中断显示
    public List< WCGMonoContinueKillStepShowInfo > continueKillStepShowInfoList;

    /// <summary>
    /// Returns the key of the smallest threshold that is at least _killNum, skipping null entries
    /// and keeping the earlier entry on ties. Unlike the bar and show item versions, no match gives
    /// null rather than the last entry. With thresholds 3, 5 and 10, 7 gives the key of 10 and 11
    /// gives null; an empty list also yields null.
    /// </summary>
    public string getStepKey( long _killNum ) {
        if( continueKillStepShowInfoList == null ) { return null; }
        WCGMonoContinueKillStepShowInfo _info = null;
        WCGMonoContinueKillStepShowInfo _tempInfo = null;
        for( int i = 0; i < continueKillStepShowInfoList.Count; i++ ) {
            _info = continueKillStepShowInfoList[i];
            if( _info == null ) { continue; }
            if( _info._killNum >= _killNum  ) {
                if( _tempInfo == null ) {
                    _tempInfo = _info;
                }
                else if( _info._killNum < _tempInfo._killNum ) {
                    _tempInfo = _info;
                }
            }
        }
        //返回最大的一个数据
        return _tempInfo == null ? null : _tempInfo._stepKey;
    }

}
