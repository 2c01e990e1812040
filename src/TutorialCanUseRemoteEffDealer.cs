/// <summary>
/// Looks up the remote effect's config by id and passes only when its own nested condition holds
/// and the player also has its cost items. The nested condition is sent back through the
/// WCGTutorialConditionDeal dispatcher with null variable info, and an unknown effect id gives
/// false.
/// </summary>
public class TutorialCanUseRemoteEffDealer : _AWCGBasicTutorialConditionDealer
{
    public override EWCGTutorialConditionType conditionType
    {
        get
        {
            return EWCGTutorialConditionType.CAN_USE_R_EFF;
        }
    }

    public override bool isEnable(_AWCGBasicTutorialCondition _condition, WCGPlayerVariableVarInfo _varVariableInfo)
    {
        WCGTutorialConditionCanUseRomoteEff _cRomoteEff = (_condition as WCGTutorialConditionCanUseRomoteEff);

        WCGRemoteEffectRefObj _ref = WCGSingleton<WCGRefCoreMgr>.instance.remoteEffectMap.getRef(_cRomoteEff.RemoteEffectID);
        if (_ref == null)
        {
            return false;
        }

        return WCGSingleton<WCGTutorialConditionDeal>.instance.IsEnable(_ref.condition, null) && WCGCommon.hasItem(_ref.cost_item_list);
    }
}
