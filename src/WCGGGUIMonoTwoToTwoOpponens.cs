/*
 * Holds self and enemy lists of base opponent views; the record item uses this type for 3V3 as
 * well.
 */
using UnityEngine;
using GarvaFen;
using System.Collections.Generic;

//战报条目界面
public class WCGGGUIMonoTwoToTwoOpponens: _TALUGUIMonoGridItem {

    //双方对局者信息
    public List<WCGGGUIMonoBaseOpponent> monoSelfCampList;
    public List<WCGGGUIMonoBaseOpponent> monoEnemyCampList;

}//WCGGGUIMonoTwoToTwoOpponens
