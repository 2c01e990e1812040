/// <summary>
/// Goods grid for the summon shop, built like the regular grid but with its own click rules. Sold
/// items show a notice, and non-server goods whose price info for 1 has num 0 are bought at once
/// through the protocol handler. All other goods, server goods included, go to the summon shop
/// confirm node in the UI queue.
/// </summary>
public class WCGGGUIWndSummonShopGoodsGrid : _ATWCGGGUIWndCommonShopGoodsGrid<WCGGGUIMonoSummonShopGoodsItem, WCGGGUIMonoSummonShopGoodsGrid, WCGGGUIWndSummonShopGoodsItem>
{
    public WCGGGUIWndSummonShopGoodsGrid(WCGGGUIMonoSummonShopGoodsGrid _containerMono, EWCGShopType _shopType)
    : base(_containerMono, _shopType)
    {

    }

    protected override WCGGGUIWndSummonShopGoodsItem _createItemWnd(WCGGGUIMonoSummonShopGoodsItem _itemMono)
    {
        // Without the grid prefab, no item wrapper is made and null is returned.
        if (null == wnd)
        {
            return null;
        }

        return new WCGGGUIWndSummonShopGoodsItem(_itemMono, wnd.usePrefabItem);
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

        LANRARIAShopGoodsPriceInfo priceInfo = _goodsInfo.getGoodsPriceInfo(1);
        if (_goodsInfo.uniformRefObj.type != EWCGItemType.SERVER_GOODS && priceInfo != null && priceInfo.num == 0)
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
            WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIAddQueueSummonShopConfirmBuy(_goodsInfo));
        }
    }
}
