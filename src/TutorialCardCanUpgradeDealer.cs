/*
 * Asks the card manager's checkHasCardCanUpdate about the condition's raceID and returns its
 * answer unchanged.
 */
using UnityEngine;

public class TutorialCardCanUpgradeDealer : _AWCGBasicTutorialConditionDealer
{
    public override EWCGTutorialConditionType conditionType
    {
        get
        {
            return EWCGTutorialConditionType.CARD_CAN_UPGRADE;
        }
    }

    public override bool isEnable(_AWCGBasicTutorialCondition _condition, WCGPlayerVariableVarInfo _varVariableInfo)
    {
        WCGTutorialConditionCardCanUpgrade _cardCanUpgarde = (_condition as WCGTutorialConditionCardCanUpgrade);

        // No card or race lookup happens here; the whole decision, including any unknown race id,
        // is left to the card manager.
        return WCGSingleton<WCGCardInfoMgr>.instance.checkHasCardCanUpdate(_cardCanUpgarde.raceID);
    }
}
