/// <summary>
/// Passes when the player's held count of the condition's item, read through WCGCommon.getItemCount
/// and cast to int, lies within the condition's RangeValue.
/// </summary>
public class TutorialBagHasItemDealer : _AWCGBasicTutorialConditionDealer
{
    public override EWCGTutorialConditionType conditionType
    {
        get
        {
            return EWCGTutorialConditionType.HAS_U_ITEM_C;
        }
    }

    public override bool isEnable(_AWCGBasicTutorialCondition _condition, WCGPlayerVariableVarInfo _varVariableInfo)
    {
        WCGTutorialConditionBagHasItem _conditionItem = (_condition as WCGTutorialConditionBagHasItem);

        return _conditionItem.RangeValue.inRange((int)WCGCommon.getItemCount(_conditionItem.unifromId));
    }
}
