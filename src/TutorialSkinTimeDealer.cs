/*
 * Passes when the player holds the condition's skin and the skin's remaining time lies in
 * RangeSkinTimes.
 */
using UnityEngine;

public class TutorialSkinTimeDealer : _AWCGBasicTutorialConditionDealer
{
    public override EWCGTutorialConditionType conditionType
    {
        get
        {
            return EWCGTutorialConditionType.SKIN_TIME;
        }
    }

    public override bool isEnable(_AWCGBasicTutorialCondition _condition, WCGPlayerVariableVarInfo _varVariableInfo)
    {
        WCGTutorialConditionSkinTime _cSkinTime = (_condition as WCGTutorialConditionSkinTime);

        // A skin the player does not hold fails the check before any time is read.
        if (WCGSingleton<WCGCardSkinMgr>.instance.HasHold(_cSkinTime.SkinID) == false)
        {
            return false;
        }

        float _skinTime = WCGSingleton<WCGCardSkinMgr>.instance.GetRemainTime(_cSkinTime.SkinID);

        // A remaining time of -1 becomes float.MaxValue, so it is tested as longer than any finite
        // upper bound instead of as a negative time.
        if (_skinTime == -1)
            _skinTime = float.MaxValue;

        return _cSkinTime.RangeSkinTimes.inRange(_skinTime);
    }
}
