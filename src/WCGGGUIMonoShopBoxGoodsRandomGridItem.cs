/*
 * Grid cell showing an item's icon, name and count, tinted by quality. ChgTextColorByQuality scans
 * qualityToColorInfoList and passes each matching entry's color to grToChgColorList. A quality
 * with no entry leaves the colors unchanged.
 */
using GarvaFen;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using UnityEngine;

[System.Serializable]
public class WCGGGUIShopBoxGoodsQualityToColorInfo
{
    public EWCGQuality quality;
    public Color color;
}
public class WCGGGUIMonoShopBoxGoodsRandomGridItem : _TALUGUIMonoGridItem
{
    public Image icon;
    public Text itemName;
    public Text num;
    public List<WCGGGUIShopBoxGoodsQualityToColorInfo> qualityToColorInfoList;
    public List<Graphic> grToChgColorList = new List<Graphic>();

    public void ChgTextColorByQuality(EWCGQuality _quality)
    {
        if (qualityToColorInfoList == null)
        {
            return;
        }

        for(int i = 0;i < qualityToColorInfoList.Count;i++)
        {
            // Duplicate entries are all applied in turn, so the last matching color is the one
            // that remains.
            if (qualityToColorInfoList[i] != null && qualityToColorInfoList[i].quality == _quality)
            {
                ALUGUICommon.setUIObjColor(grToChgColorList, qualityToColorInfoList[i].color);
            }
        }
    }
}
