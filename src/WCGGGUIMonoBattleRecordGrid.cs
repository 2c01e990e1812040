using UnityEngine;
using GarvaFen;
using System.Collections.Generic;

//战报界面
public class WCGGGUIMonoBattleRecordGrid: _TALUGUIMonoGridWnd< WCGGGUIMonoBattleRecordItem > {
    //无回放显示列表
    public List< GameObject > goNoRecordTipList;
    //正在查询回放显示列表部分
    public List< GameObject > goOnReqRecordTipList;

}//WCGGGUIMonoBattleRecordGrid
