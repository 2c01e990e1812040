/*
 * A show item with a kill-count text, an Animation and a threshold list, whose getStepKey picks
 * the step key for a kill count.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using GarvaFen;


public class WCGGGUIMonoBattleContinueShowBaseItem: _AALBasicUIWndMono{
    public Text actorKillNumText;
    public Animation anim;

    //不同阶段的中断显示
    public List< WCGMonoContinueKillStepShowInfo > continueKillStepShowInfoList;

    /// <summary>
    /// Uses the same selection as the bar's getStepKey but takes a long input: the smallest
    /// _killNum not below the input wins, and the earlier entry wins a tie. If nothing qualifies,
    /// for example thresholds 2 and 4 with input 6, the last entry (4) supplies the key. A null or
    /// empty list gives null.
    /// </summary>
    public string getStepKey(long _killNum) {
        if( continueKillStepShowInfoList == null || continueKillStepShowInfoList.Count == 0 ) { return null; }
        WCGMonoContinueKillStepShowInfo _info = null;
        WCGMonoContinueKillStepShowInfo _tempInfo = null;
        int i = 0;
        for( ; i < continueKillStepShowInfoList.Count; i++ ) {
            _info = continueKillStepShowInfoList[i];
            if( _info == null ) { continue; }
            if( _info._killNum >= _killNum ) {
                if( _tempInfo == null ) {
                    _tempInfo = _info;
                }
                else if( _info._killNum < _tempInfo._killNum ) {
                    _tempInfo = _info;
                }
            }
        }
        //返回最大的一个数据
        return _tempInfo == null ? continueKillStepShowInfoList[ ( i > 0 ? ( i - 1 ) : 0 ) ]._stepKey : _tempInfo._stepKey;
    }
}//WCGGGUIMonoBattleContinueShowBaseItem
