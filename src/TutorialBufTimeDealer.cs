/*
 * Passes when the player holds the buff named by the condition and its remaining time, cast to
 * int, lies in RangeBuffTimes.
 */
using UnityEngine;

public class TutorialBufTimeDealer : _AWCGBasicTutorialConditionDealer
{
    public override EWCGTutorialConditionType conditionType
    {
        get
        {
            return EWCGTutorialConditionType.BUF_TIME;
        }
    }

    public override bool isEnable(_AWCGBasicTutorialCondition _condition, WCGPlayerVariableVarInfo _varVariableInfo)
    {
        WCGTutorialConditionBuffTime _bufTimeCondition = (_condition as WCGTutorialConditionBuffTime);

        WCGPlayerBuffInfo _buff = WCGSingleton<WCGPlayerBuffMgr>.instance.getPlayerBuff(_bufTimeCondition.BuffID);
        // A missing buff fails the check rather than being tested as zero time left.
        if (_buff == null)
        {
            return false;
        }
        return _bufTimeCondition.RangeBuffTimes.inRange((int)_buff.curLeftTime);
    }
}
