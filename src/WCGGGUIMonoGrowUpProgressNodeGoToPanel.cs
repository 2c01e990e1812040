/*
 * Go-to panel with a small and a big layout, each with a root object, a rect, an item parent and a
 * template item. It also holds bag and non-bag display objects and a list of size entries.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;

/// <summary>
/// Serializable size entry pairing an item count with one width for the small panel and one for the
/// big panel.
/// </summary>
[Serializable]
public class WCGGrowUpNodeUnlockItemPanelSizeInfo
{
    public int itemNum;
    public float widthForSmall;
    public float widthForBig;
}

public class WCGGGUIMonoGrowUpProgressNodeGoToPanel : _AALBasicUIWndMono
{
    public GameObject btnChgToBig;
    public GameObject goPanelSmall;
    public RectTransform transPanelSmall;
    public Transform transParentForSmallItem;
    public WCGGGUIMonoGrowUpProgressNodeGoToPanelItem tempMonoSmallPanelItem;
    public GameObject goPanelBig;
    public RectTransform transPanelBig;
    public Transform transParentForBigItem;
    public WCGGGUIMonoGrowUpProgressNodeGoToPanelItem tempMonoBigPanelItem;

    public List<WCGGrowUpNodeUnlockItemPanelSizeInfo> sizeInfoList;

    public GameObject bagTypeShowGo;
    public GameObject notBagTypeShowGo;
}
