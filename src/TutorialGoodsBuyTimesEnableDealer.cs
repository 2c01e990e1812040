/// <summary>
/// Finds the shop for the condition's shopType, then the goods with its goodsId in that shop, and
/// passes when that goods' buyTimeNum lies within rangeTimes. A missing shop or missing goods fails
/// at once, so a range that starts at zero still cannot match unknown goods.
/// </summary>
public class TutorialGoodsBuyTimesEnableDealer  : _AWCGBasicTutorialConditionDealer
{
    public override EWCGTutorialConditionType conditionType
    {
        get
        {
            return EWCGTutorialConditionType.C_BUY_TIMES;
        }
    }

    public override bool isEnable(_AWCGBasicTutorialCondition _condition, WCGPlayerVariableVarInfo _varVariableInfo)
    {
        WCGTutorialConditionGoodsBuyTimes _conditionGoodsBuyTimes = (_condition as WCGTutorialConditionGoodsBuyTimes);

        LANRARIACommonShopMgr _curShop = WCGSingleton<LANRARIAShopProtocolMgr>.instance.getShopMgr(_conditionGoodsBuyTimes.shopType);
        if (_curShop == null)
        {
            return false;
        }

        LANRARIAShopGoodsInfo _goodsInfo = _curShop.getShopGoodsInfoByGoodsId(_conditionGoodsBuyTimes.goodsId);
        if (_goodsInfo == null)
        {
            return false;
        }

        return _conditionGoodsBuyTimes.rangeTimes.inRange(_goodsInfo.buyTimeNum);
    }
}
