/// <summary>
/// 副本特殊类型判断
/// </summary>
public class DungeonSpecialTagDealer : SingleCondtionDealer {
    public DungeonSpecialTagDealer() {
    }

    public override EWCGSingleConditionType conditionType {
        get {
            return EWCGSingleConditionType.DNG_SPE_TAG;
        }
    }

        

    public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condition, WCGEffectVariableInfo _variableInfo, long _timeline) {
        if (_actor == null) {
            return false;
        }
        WCGConditionDungeonSpeicalType condition = _condition as WCGConditionDungeonSpeicalType;
        // SecialType is a bitmask that passes when it shares at least one set bit with the current
        // dungeon's special_type. For example, mask 6 against type 4 gives true, and mask 2
        // against type 4 gives false.
        return (condition.SecialType & _actor.BelongTeam.BattleMgr.DungeonRef.special_type) != 0L;
    }
}
