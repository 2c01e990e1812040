/*
 * Registers the 005-prefixed shop sub-dealers, with the base given 5 and 30: shop info, three
 * purchase kinds, goods updates and refresh-icon changes.
 */
using PelneVia;

public class WCGGSMainDealer_005_ShopOp : ALBasicProtocolMainOrderDealer
{
    public WCGGSMainDealer_005_ShopOp()
        : base( 5, 30 )
    {
        regDealer( new WCGGSSubDealer_005_001_RetShopInfo() );
        regDealer( new WCGGSSubDealer_005_002_RetBuyGoods() );
        regDealer( new WCGGSSubDealer_005_003_RetBuyServerGoods() );
        regDealer( new WCGGSSubDealer_005_004_RetBuyCommGoods() );
        regDealer( new WCGGSSubDealer_005_020_OnUpdateGoodsInfo() );
        regDealer( new WCGGSSubDealer_005_021_OnShopRefreshIconChged() );
    }
}
