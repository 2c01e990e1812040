/// <summary>
/// Base for the conditions tested on one actor. readCondition turns a condition type plus its text
/// into a concrete condition; the text format is decided by each type's own reader.
/// </summary>
public abstract class _AWCGBasicSingleCondition
{
    /// <summary>
    /// The type a concrete condition stands for; readCondition picks its reader by the same enum,
    /// and one reader class can serve more than one value.
    /// </summary>
    public abstract EWCGSingleConditionType conditionType { get; }

    /// <summary>
    /// NONE, the join type GROUP_NONE and a type without a case give null.
    /// </summary>
    public static _AWCGBasicSingleCondition readCondition(EWCGSingleConditionType _conditionType, string _infoStr)
    {
        // Each case returns straight from its reader with _infoStr passed on unchanged, so no case
        // falls through to the next.
        switch (_conditionType)
        {
            case EWCGSingleConditionType.RANGE:
                return WCGConditionRange.readCond(_infoStr);
            case EWCGSingleConditionType.AI_V_RNG:
                return WCGConditionAIValueRange.readCond(_infoStr);
            case EWCGSingleConditionType.SK_OK:
                return WCGConditionSkillCD.readCond(_infoStr);
            case EWCGSingleConditionType.SK_IDX_OK:
                return WCGConditionSkillIndexCD.readCond(_infoStr);
            // The range-with-condition types (single or dual condition, with or without a count)
            // each map to their own class; the same pattern repeats for the RALL types and the
            // owner (_O) types below.
            case EWCGSingleConditionType.RNG_S_COND:
                return WCGConditionRangeConditionS.readCond(_infoStr);
            case EWCGSingleConditionType.RNG_NUM_S_COND:
                return WCGConditionRangeNumberS.readCond(_infoStr);
            case EWCGSingleConditionType.RNG_D_COND:
                return WCGConditionRangeCondition.readCond(_infoStr);
            case EWCGSingleConditionType.RNG_NUM_D_COND:
                return WCGConditionRangeNumber.readCond(_infoStr);
            case EWCGSingleConditionType.P_RNG:
                return WCGConditionProRange.readCond(_infoStr);
            // V_RNG is the only case here that calls its reader's read instead of readCond.
            case EWCGSingleConditionType.V_RNG:
                return WCGConditionValueRange.read(_infoStr);
            // The type is passed on because WCGConditionBuffStack also reads BUF_MAX, just as
            // WCGConditionBuffTypeStack reads both BUF_T_STK and BUF_T_MAX.
            case EWCGSingleConditionType.BUF_STK:
                return WCGConditionBuffStack.readCond(_infoStr, _conditionType);
            case EWCGSingleConditionType.BUF_T_STK:
                return WCGConditionBuffTypeStack.readCond(_infoStr, _conditionType);
            case EWCGSingleConditionType.SPECIAL:
                return WCGConditionSpecial.readCond(_infoStr);
            // SPE_TAG_T and SPE_TAG_F use two separate classes, as do UNIT_TYP_T and UNIT_TYP_F.
            case EWCGSingleConditionType.SPE_TAG_T:
                return WCGConditionSpecialTag_T.readCond(_infoStr);
            case EWCGSingleConditionType.RACE_ID:
                return WCGConditionRaceID.readCond(_infoStr);
            case EWCGSingleConditionType.ACT_TYPE:
                return WCGConditionActorType.readCond(_infoStr);
            case EWCGSingleConditionType.CITY_LV:
                return WCGConditionCityLevel.readCond(_infoStr);
            case EWCGSingleConditionType.MOVE_TYPE:
                return WCGConditionMoveType.readCond(_infoStr);
            case EWCGSingleConditionType.TEAM_P_R:
                return WCGConditionTeamProRange.readCond(_infoStr);
            case EWCGSingleConditionType.TEAM_V_R:
                return WCGConditionTeamValueRange.readCond(_infoStr);
            case EWCGSingleConditionType.SPE_TAG_F:
                return WCGConditionSpecialTag_F.readCond(_infoStr);
            case EWCGSingleConditionType.PRE_BUILD_CND:
                return WCGConditionPreBuildingCondition.readCond(_infoStr);
            case EWCGSingleConditionType.SELF_CNT:
                return WCGConditionSelfCount.readCond(_infoStr);
            case EWCGSingleConditionType.RNG_FT:
                return WCGConditionRangeFighting.readCond(_infoStr);
            case EWCGSingleConditionType.UNIT_TYP_T:
                return WCGConditionUnitTyp_T.readCond(_infoStr);
            case EWCGSingleConditionType.UNIT_TYP_F:
                return WCGConditionUnitTyp_F.readCond(_infoStr);
            case EWCGSingleConditionType.ACT_ID:
                return WCGConditionActorId.readCond(_infoStr);
            case EWCGSingleConditionType.RALL:
                return WCGConditionRangeAll.readCond(_infoStr);
            case EWCGSingleConditionType.RALL_S_COND:
                return WCGConditionRangeAllConditionS.readCond(_infoStr);
            case EWCGSingleConditionType.RALL_NUM_S_COND:
                return WCGConditionRangeAllNumberS.readCond(_infoStr);
            case EWCGSingleConditionType.RALL_D_COND:
                return WCGConditionRangeAllCondition.readCond(_infoStr);
            case EWCGSingleConditionType.RALL_NUM_D_COND:
                return WCGConditionRangeAllNumber.readCond(_infoStr);
            // The same reader as BUF_STK; the passed type tells the two apart.
            case EWCGSingleConditionType.BUF_MAX:
                return WCGConditionBuffStack.readCond(_infoStr, _conditionType);
            case EWCGSingleConditionType.BUF_T_MAX:
                return WCGConditionBuffTypeStack.readCond(_infoStr, _conditionType);
            // The single-actor class; the both-condition reader sends its V_RNG_S to
            // WCGConditionValueRangeSenior instead.
            case EWCGSingleConditionType.V_RNG_S:
                return WCGConditionSingleValueRangeSenior.readCond(_infoStr);
            case EWCGSingleConditionType.AREA_RELATION:
                return WCGConditionSingleAreaRelation.readCond(_infoStr);
            case EWCGSingleConditionType.ARMOR_TYPE:
                return WCGConditionSingleArmorType.readCond(_infoStr);
            // Shares WCGConditionSeniorCompare with the AB type AB_S_COMP, while the
            // both-condition S_COMP goes to WCGConditionResCompare.
            case EWCGSingleConditionType.S_COMP:
                return WCGConditionSeniorCompare.readCond(_infoStr);
            case EWCGSingleConditionType.TEAM_COND:
                return WCGConditionTeamCond.readCond(_infoStr);
            case EWCGSingleConditionType.SPE_TEAM_COND:
                return WCGConditionSpeTeamCond.readCond(_infoStr);
            case EWCGSingleConditionType.OWNER_S_COND:
                return WCGConditionOwnerCond.readCond(_infoStr);
            case EWCGSingleConditionType.ACT_SID:
                return WCGConditionActorSid.readCond(_infoStr);
            case EWCGSingleConditionType.ACTOR_OPERATION_FEASIBILITY:
                return WCGConditionActorOperationFeasibility.readCond(_infoStr);
            case EWCGSingleConditionType.RANGE_O:
                return WCGConditionRange_Owner.readCond(_infoStr);
            case EWCGSingleConditionType.RNG_S_O_COND:
                return WCGConditionRangeConditionSOwner.readCond(_infoStr);
            case EWCGSingleConditionType.RNG_NUM_S_O_COND:
                return WCGConditionRangeNumberSOwner.readCond(_infoStr);
            case EWCGSingleConditionType.RNG_D_O_COND:
                return WCGConditionRangeDualConditionOwner.readCond(_infoStr);
            case EWCGSingleConditionType.RNG_NUM_D_O_COND:
                return WCGConditionRangeDualNumberOwner.readCond(_infoStr);
            case EWCGSingleConditionType.BUF_SPE_TAG:
                return WCGConditionBuffSpecialType.readCond(_infoStr);
            case EWCGSingleConditionType.DNG_SPE_TAG:
                return WCGConditionDungeonSpeicalType.readCond(_infoStr);
            // Maps to WCGConditionSRng here but to WCGGroupConditionSRng in the both-condition
            // reader.
            case EWCGSingleConditionType.S_RNG:
                return WCGConditionSRng.readCond(_infoStr);
            case EWCGSingleConditionType.CTL_STAT:
                return WCGConditionControlState.readCond(_infoStr);
            // Has its own senior class rather than the shared buff stack reader, so no type is
            // passed.
            case EWCGSingleConditionType.BUF_STK_S:
                return WCGConditionBuffStackSenior.readCond(_infoStr);
        }
        // Any enum value without a case above reads as no condition, and nothing is logged here.
        return null;
    }
}
