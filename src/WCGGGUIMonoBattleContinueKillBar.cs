/*
 * Declares a serializable kill-count threshold with a step key, and a bar view that holds a kill
 * grid, two show items, an Animation and two count texts. The bar's getStepKey maps a value to a
 * step key using the bar's own threshold list. The grid item and show item files repeat the same
 * lookup over their own lists.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using GarvaFen;

/// <summary>
/// Serializable so Unity can store the threshold lists that hold it; _killNum is the bound that the
/// lookup value is compared against.
/// </summary>
[System.Serializable]
public class WCGMonoContinueKillStepShowInfo {
    public long _killNum;
    public string _stepKey;
}

public class WCGGGUIMonoBattleContinueKillBar: _AALBasicUIWndMono {

    public WCGGGUIMomoBattleContinueKillGrid continueKillGrid;

    public WCGGGUIMonoBattleContinueShowBaseItem continueKillShowItem;
    public WCGGGUIMonoBattleContinueShowBaseItem continueDieShowItem;

    public Animation evaluteAnim;

    public Text killNum;
    public Text beKillNum;

    //不同阶段的中断显示
    public List< WCGMonoContinueKillStepShowInfo > continueKillStepShowInfoList;

    /// <summary>
    /// Picks the entry with the smallest _killNum that is still at least _scale, with the long
    /// promoted to float for the comparison. On a tie the earlier entry is kept, and null entries
    /// are skipped. With thresholds 3, 5 and 10, _scale 4 and _scale 5 both give the key of 5.
    /// _scale 12 matches nothing, so the loop ends with i equal to Count and the last list entry's
    /// key is returned. A null or empty list returns null before any indexing.
    /// </summary>
    public string getStepKey( float _scale ) {
        if( continueKillStepShowInfoList == null || continueKillStepShowInfoList.Count == 0 ) { return null; }
        WCGMonoContinueKillStepShowInfo _info = null;
        WCGMonoContinueKillStepShowInfo _tempInfo = null;
        int i = 0;
        for( ; i < continueKillStepShowInfoList.Count; i++ ) {
            _info = continueKillStepShowInfoList[i];
            if( _info == null ) { continue; }
            if( _info._killNum >= _scale ) {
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

    static public string assetPath {
        get {
            return "gui/battle.unity3d";
        }
    }

    static public string objName {
        get {
            return "win_battle_continue_kill_bar";
        }
    }
}
