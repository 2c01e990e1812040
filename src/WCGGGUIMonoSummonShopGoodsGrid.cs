/*
 * Grid container of summon goods items, with usePrefabItem false by default.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIMonoSummonShopGoodsGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoSummonShopGoodsItem> {
    public bool usePrefabItem = false;
}
