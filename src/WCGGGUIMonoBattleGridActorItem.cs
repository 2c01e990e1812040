/*
 * Holds the Inspector-assigned references for one soldier slot in the battle grid. It extends the
 * shared battle grid item with production progress, pending-production tips, count buttons and
 * drag-to-add tuning values. It contains no logic of its own; other code reads these fields to
 * drive the slot.
 */
using UnityEngine;
using System.Collections.Generic;
using GarvaFen;
using UnityEngine.UI;

/// <summary>
/// 战斗场景 grid 兵模板
/// </summary>
[RequireComponent(typeof(RectTransform))]
public class WCGGGUIMonoBattleGridActorItem : WCGGGUIMonoBattleGridItem
{
    public GameObject humanCost;
    public WCGGGUIMonoCommonBattleResItem monoHumanCost;
    public GameObject produceProcessGo;
    public RectTransform sldProgress;
    public Text txtArmsNum;
    public Text txtArmsCount;
    public List<RectTransform> pendingProduceTipList;
    public RectTransform pendingProduceTooMuch;
    public GameObject btnMore;
    public GameObject btnLess;
    public RectTransform rectLessButton;
    public GameObject sfxGo;
    public GameObject selectSfxGo;
    public RectTransform sldBuildingBar;
    public Text txtTime;
    /// <summary>
    /// Unlike the related rates below, this field has no initializer, so it stays zero unless it is
    /// set in the Inspector.
    /// </summary>
    public float dragActorTriggerWidthRate;
    public Animator dragAddActorNumShowAni;
    public Text txtDragAddActorNum;
    public float triggerAddActorWidthRate = 0.05f; // 当拖拽输入事件在一列总宽度的占比超过这里记录的值的时候触发创建兵拖拽
    public float triggerFristAddActorIntervalRate = 0.2f; // 当拖拽输入事件在一列总宽度占比,下一次创建兵拖拽判定满足的时候的间歇,主要是为了减少误触发的概率
    /// <summary>
    /// With the defaults, the gap before the first repeat (0.2 of the column width) is four times
    /// the gap between later repeats (0.05).
    /// </summary>
    public float triggerAddActorIntervalRate = 0.05f; // 当拖拽输入事件在一列总宽度的占比超过这里记录的值的时候,如果此前已经出发过创建,新的触发占比的拖拽和上一次触发点的距离如果超过了这个值,就会再一次触发拖拽.
    public float dragActorTriggerHeightRate = 0.1f;

    public List<WCGBattleWndViewTypeGOInfo> viewTypeGoInfoList;
    public List<GameObject> onProduceShowList;
    public GameObject onCancelProducebBtn;
    public List<MaskableGraphic> armCountZeroGrayList;

    // 只为pve添加的控件
    public List<GameObject> cancelShowListForPve;
}
