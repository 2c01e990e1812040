/*
 * Passes when the condition's card is known, is unlocked, and has a cardLevel that lies in
 * RangeLevel.
 */
using UnityEngine;

public class TutorialCardLevelDealer : _AWCGBasicTutorialConditionDealer
{
    public override EWCGTutorialConditionType conditionType
    {
        get
        {
            return EWCGTutorialConditionType.CARD_LEVEL;
        }
    }

    public override bool isEnable(_AWCGBasicTutorialCondition _condition, WCGPlayerVariableVarInfo _varVariableInfo)
    {
        WCGTutorialConditionCardLevel _cardLevelCondition = (_condition as WCGTutorialConditionCardLevel);

        WCGCardInfo _cardInfo = WCGSingleton<WCGCardInfoMgr>.instance.getCardInfo(_cardLevelCondition.cardId);
        // Unknown or locked cards fail before the range test, so a range that includes level 0
        // still cannot match a locked card.
        if (_cardInfo == null || !_cardInfo.isUnlocked)
        {
            return false;
        }
        return _cardLevelCondition.RangeLevel.inRange(_cardInfo.cardLevel);
    }
}
