/// <summary>
/// 属于类型内的单位
/// </summary>
public class ArmorTypeDealer : SingleCondtionDealer {
    public ArmorTypeDealer() {
    }

    public override EWCGSingleConditionType conditionType {
        get {
            return EWCGSingleConditionType.ARMOR_TYPE;
        }
    }

    public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condtion, WCGEffectVariableInfo _variableInfo, long _timeline) {
        WCGConditionSingleArmorType condition = _condtion as WCGConditionSingleArmorType;
        // The defense type becomes a one-bit mask, so ArmorType acts as a bitset of accepted
        // types. For example, defense_type 3 gives mask 8, which matches only when bit 3 of
        // ArmorType is set.
        int num2 = 1 << (int)_actor.ActorRef.defense_type;
        return (num2 & condition.ArmorType) != 0;
    }
}
