/*
 * Grid container of shop goods cells, with usePrefabItem false by default.
 */
using GarvaFen;
using UnityEngine;

public class WCGGGUIMonoCommonShopGoodsGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoCommonShopGoods>
{
    public bool usePrefabItem = false;
}
