/*
 * Passes only when the player holds every skin in the condition's SkinIDList.
 */
using UnityEngine;

public class TutorialHasSkinDealer : _AWCGBasicTutorialConditionDealer
{
    public override EWCGTutorialConditionType conditionType
    {
        get
        {
            return EWCGTutorialConditionType.HAS_SKIN;
        }
    }

    public override bool isEnable(_AWCGBasicTutorialCondition _condition, WCGPlayerVariableVarInfo _varVariableInfo)
    {
        WCGTutorialConditionHasSkin _cSkinTime = (_condition as WCGTutorialConditionHasSkin);

        // A null list fails the condition.
        if (_cSkinTime.SkinIDList == null)
        {
            return false;
        }

        // The loop stops at the first skin that is not held. An empty list never enters the loop
        // and so passes.
        for (int i = 0; i < _cSkinTime.SkinIDList.Count; i++)
        {
            if (WCGSingleton<WCGCardSkinMgr>.instance.HasHold(_cSkinTime.SkinIDList[i]) == false)
            {
                return false;
            }
        }

        return true;
    }
}
