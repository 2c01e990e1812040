/*
 * Holds self and enemy lists of WCGGGUIMonoRecordOpponent views, whereas the 2V2 item uses the
 * base opponent type.
 */
using UnityEngine;
using GarvaFen;
using System.Collections.Generic;

//战报条目界面
public class WCGGGUIMonoOneToOneOpponens: _TALUGUIMonoGridItem {

    //双方对局者信息
    public List<WCGGGUIMonoRecordOpponent> monoSelfCampList;
    public List<WCGGGUIMonoRecordOpponent> monoEnemyCampList;

}//WCGGGUIMonoOneToOneOpponens
