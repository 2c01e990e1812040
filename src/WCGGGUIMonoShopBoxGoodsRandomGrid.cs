/*
 * Grid container of random box goods items, with no added members.
 */
using GarvaFen;
public class WCGGGUIMonoShopBoxGoodsRandomGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoShopBoxGoodsRandomGridItem>
{

}
