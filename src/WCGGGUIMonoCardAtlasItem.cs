using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using GarvaFen;

/// <summary>
/// 卡牌列表Item
/// </summary>
public class WCGGGUIMonoCardAtlasItem : _TALUGUIMonoGridItem
{
    /// <summary>
    /// 卡牌资产
    /// </summary>
    public WCGGGUIMonoBaseActorItem monoBaseActor;
    //已选择标记//
    public GameObject btnSelect;
    /// <summary>
    /// 羁绊资产剩余多少次使用羁绊
    /// </summary>
    public Text txtLeftUseTimes;
    /// <summary>
    /// 经验卡片进度条Slider
    /// </summary>
    public Slider sldChipProgress;
    /// <summary>
    /// 经验卡片进度显示
    /// </summary>
    public Text txtChipProgress;

    /// <summary>
    /// 卡牌升级进度条
    /// </summary>
    public Text cardUpCountDownText;

    /// <summary>
    /// 卡牌进度条
    /// </summary>
    public Text txtCardProgress;
    /// <summary>
    /// 卡牌进度条slider
    /// </summary>
    public Slider sldCardProgress;
    /// <summary>
    /// 加速
    /// </summary>
    public GameObject CardUpspeedUpBtn;
    /// <summary>
    /// 卡牌升级进度
    /// </summary>
    public Slider sldCardUpProgress;
    /// <summary>
    /// 卡牌升级按钮
    /// </summary>
    public GameObject CardUpBtn;
    /// <summary>
    /// 卡牌等级
    /// </summary>
    public Text cardLevelText;

    /// <summary>
    /// 卡牌已达到最大等级
    /// </summary>
    public GameObject cardLevelMaxGo;

    /// <summary>
    /// 卡牌状态Go;
    /// </summary>
    public List<WCGGGUIMonoCardInfoItemStateInfo>  cardStateInfoList;
    /// <summary>
    /// 选中标记
    /// </summary>
    public GameObject selectMark;
    /// <summary>
    /// new 标记的父节点,即在此节点下创建材质固定的new标记；
    /// </summary>
    public Transform newTagParent;
    /// <summary>
    /// Asset path info for the new mark that is created under newTagParent.
    /// </summary>
    public WCGCommonAssetPathInfo new_mark_asset_path_info;
    /// <summary>
    /// 获取对应状态的卡牌状态信息;
    /// </summary>
    public WCGGGUIMonoCardInfoItemStateInfo getCardItemStateInfo(EWCGCradItemState _state)
    {
        // Linear scan; returns the first entry whose state matches, so if two entries share a
        // state the later one is never reached.
        for (int i = 0; i <= cardStateInfoList.Count - 1; i++)
        {
            // Null entries in the list are skipped instead of throwing.
            if (cardStateInfoList[i] == null)
            {
                continue;
            }
            if (cardStateInfoList[i].state == _state)
            {
                return cardStateInfoList[i];
            }
        }
        // Returns null when nothing matches or the list is empty, so callers must check for null.
        return null;
    }
}
