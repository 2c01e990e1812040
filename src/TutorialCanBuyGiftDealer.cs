/*
 * Passes when the recharge shop knows the condition's gift and that gift is not sold out.
 */
using UnityEngine;

public class TutorialCanBuyGiftDealer : _AWCGBasicTutorialConditionDealer
{
    public override EWCGTutorialConditionType conditionType
    {
        get
        {
            return EWCGTutorialConditionType.GIFT_CAN_BUY;
        }
    }

    public override bool isEnable(_AWCGBasicTutorialCondition _condition, WCGPlayerVariableVarInfo _varVariableInfo)
    {
        WCGTutorialConditionCanBuyGift _cBuyGift = (_condition as WCGTutorialConditionCanBuyGift);

        LANRARIARechargeGoodsInfo _gift = WCGSingleton<LANRARIARechargeShopMgr>.instance.getRechargeGoodsInfo(_cBuyGift.GiftID);
        // A gift id the recharge shop cannot find counts as not buyable, so a bad id gives false
        // rather than an error.
        if (_gift == null)
        {
            return false;
        }

        return !_gift.isSoldOut;
    }
}
