/*
 * Summon goods cell that adds a box parent, plus a grid container of such cells.
 */
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;

public class WCGGGUIMonoSummonShopGoodsItem : WCGGGUIMonoCommonShopGoods
{
    public Transform parentBox;
}

public class WCGGGUIMonoSummonShopGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoSummonShopGoodsItem>
{
}
