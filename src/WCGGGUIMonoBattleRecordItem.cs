/*
 * Holds the common record view, one rect and one opponents view per match size (1V1, 2V2, 3V3),
 * and the objects shown on a version mismatch.
 */
using UnityEngine;
using GarvaFen;
using System.Collections.Generic;

//战报条目界面
public class WCGGGUIMonoBattleRecordItem : _TALUGUIMonoGridItem {

    //所有对局都有的内容
    public WCGGGUIMonoRecordBase monoRecordBase;
    //1V1
    public RectTransform rectOneToOneItem;
    public WCGGGUIMonoOneToOneOpponens monoOneToOne;
    //2V2
    public RectTransform rectTwoToTwoItem;
    public WCGGGUIMonoTwoToTwoOpponens monoTWoToTwo;
    //3V3
    public RectTransform rectThreeToThreeItem;
    /// <summary>
    /// 3V3 reuses the 2V2 opponents type in a separate instance.
    /// </summary>
    public WCGGGUIMonoTwoToTwoOpponens monoThreeToThree;

    //版本号不匹配显示对象
    public List< GameObject > versionMisMatchGoList;

}//WCGGGUIMonoBattleRecordItem
