/// <summary>
/// Looks up the player's buff with the condition's BuffID and passes when its BuffLayer count lies
/// in RangeBuffLayers. A player without that buff fails outright instead of being tested as having
/// zero layers.
/// </summary>
public class TutorialBufLayerDealer : _AWCGBasicTutorialConditionDealer
{
    public override EWCGTutorialConditionType conditionType
    {
        get
        {
            return EWCGTutorialConditionType.BUF_LAYER;
        }
    }

    public override bool isEnable(_AWCGBasicTutorialCondition _condition, WCGPlayerVariableVarInfo _varVariableInfo)
    {
        WCGTutorialConditionBufLayer _bufLayerCondition = (_condition as WCGTutorialConditionBufLayer);

        WCGPlayerBuffInfo _buff = WCGSingleton<WCGPlayerBuffMgr>.instance.getPlayerBuff(_bufLayerCondition.BuffID);
        if (_buff == null)
        {
            return false;
        }

        return _bufLayerCondition.RangeBuffLayers.inRange(_buff.BuffLayer);
    }
}
