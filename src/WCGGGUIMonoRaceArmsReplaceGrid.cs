using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

/// <summary>
/// 替换英雄/兵种的卡牌列表
/// </summary>
public class WCGGGUIMonoRaceArmsReplaceGrid : _TALUGUIMonoGridWnd<WCGGGUIMonoCommonActorItem> {
    // 没有牌的时候的提示Go;
    public GameObject goNoCardTip;
}
