/*
 * Holds a detail window's common record view, self and enemy lists of record opponent views and a
 * close button, with static strings giving its game_gui asset path and object name.
 */
using UnityEngine;
using GarvaFen;
using System.Collections.Generic;

//详情
public class WCGGGUIMonoTwoToTwoOpponentDetail : _AALBasicUIWndMono {
    //普通视图
    public WCGGGUIMonoRecordBase monoRecordBase;
    //双方内容显示
    public List<WCGGGUIMonoRecordOpponent> monoSelfCampList;
    public List<WCGGGUIMonoRecordOpponent> monoEnemyCampList;

    public GameObject btnClose;

    static public string assetPath {
        get {
            return "gui/game_gui.unity3d";
        }
    }

    static public string objName {
        get {
            return "win_record_opponent_detail";
        }
    }

}//WCGGGUIMonoTwoToTwoOpponentDetail
