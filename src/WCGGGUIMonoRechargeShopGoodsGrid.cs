/*
 * Grid container of recharge shop goods items, with no added members.
 */
using GarvaFen;
public class WCGGGUIMonoRechargeShopGoodsGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoRechargeShopGoodsItem>
{
}
