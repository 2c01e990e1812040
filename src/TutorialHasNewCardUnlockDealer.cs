/*
 * Asks the card manager whether the condition's race has a newly unlocked card and returns that
 * answer as is.
 */
using UnityEngine;

public class TutorialHasNewCardUnlockDealer : _AWCGBasicTutorialConditionDealer
{
    public override EWCGTutorialConditionType conditionType
    {
        get
        {
            return EWCGTutorialConditionType.CARD_NEW_UNLOCK;
        }
    }

    public override bool isEnable(_AWCGBasicTutorialCondition _condition, WCGPlayerVariableVarInfo _varVariableInfo)
    {
        WCGTutorialConditionCardIsNewUnlock _cNewCard = (_condition as WCGTutorialConditionCardIsNewUnlock);

        // The race id is passed through untouched, and any filtering by race is done inside
        // checkHasNewCardUnlock.
        return WCGSingleton<WCGCardInfoMgr>.instance.checkHasNewCardUnlock(_cNewCard.raceID);
    }
}
