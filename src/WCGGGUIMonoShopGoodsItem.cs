/*
 * Shop goods cell that reuses the common shop goods view unchanged.
 */
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;
public class WCGGGUIMonoShopGoodsItem : WCGGGUIMonoCommonShopGoods
{
    
}
