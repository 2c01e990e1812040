/// <summary>
/// Goods grid for a regular shop that builds a WCGGGUIWndShopGoodsItem for each item mono and
/// routes goods clicks. A sold item only shows a one-button notice, and server goods go to
/// confirmBuy. Other goods whose price info for 1 has num 0 are bought at once through the protocol
/// handler for the shop type, and the rest open the buy dialog through the UI queue.
/// </summary>
public class WCGGGUIWndShopGoodsGrid : _ATWCGGGUIWndCommonShopGoodsGrid<WCGGGUIMonoCommonShopGoods, WCGGGUIMonoCommonShopGoodsGrid, WCGGGUIWndShopGoodsItem>
{
    public WCGGGUIWndShopGoodsGrid(WCGGGUIMonoCommonShopGoodsGrid _containerMono, EWCGShopType _shopType)
    : base(_containerMono, _shopType)
    {
                
    }

    protected override WCGGGUIWndShopGoodsItem _createItemWnd(WCGGGUIMonoCommonShopGoods _itemMono)
    {
        // Every item gets the grid prefab's usePrefabItem setting.
        return new WCGGGUIWndShopGoodsItem(_itemMono, wnd.usePrefabItem);
    }

    protected override void _onClickGoods(LANRARIAShopGoodsInfo _goodsInfo)
    {
        if (_goodsInfo == null)
        {
            return;
        }

        if (_goodsInfo.isSold)
        {
            WCGPMesMgr.instance.showOneBtnMes(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*shopgoodsissold"),
                WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*ok"), null);
            return;
        }

        if (_goodsInfo.uniformRefObj.type == EWCGItemType.SERVER_GOODS)
        {
            _goodsInfo.confirmBuy(null);
        }
        else
        {
            LANRARIAShopGoodsPriceInfo priceInfo = _goodsInfo.getGoodsPriceInfo(1);
            if (priceInfo != null && priceInfo.num == 0)
            {
                _IShopProtoDeal ipd = WCGSingleton<LANRARIAShopProtocolMgr>.instance.getShopProtoDeal(_goodsInfo.shopType);
                if (ipd == null)
                {
                    return;
                }
                ipd.sendReqBuyGoods(_goodsInfo.sId, 1);
            }
            else
            {
                WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIAddQueueBuyGoodsNode(_goodsInfo));
            }
        }
    }
}
