/// <summary>
/// Base for tutorial conditions. Each subclass reports its kind through conditionType, and
/// readCondition maps a condition kind to the readCond method of the matching subclass, passing the
/// info text through unchanged. NONE returns null. Any kind missing from the switch falls through
/// to WCGTutorialConditionFalse.readCond, so every kind other than NONE reaches some reader. A new
/// condition kind needs its own case here, or it will be read by that fallback reader.
/// </summary>
public abstract class _AWCGBasicTutorialCondition
{
    public abstract EWCGTutorialConditionType conditionType { get; }

    public static _AWCGBasicTutorialCondition readCondition(EWCGTutorialConditionType _conditionType, string _infoStr)
    {
        switch (_conditionType)
        {
            case EWCGTutorialConditionType.NONE:
                return null;
            case EWCGTutorialConditionType.TUTORIAL_PLAYER_LEVEL:
                return WCGTutorialConditionPlayerLevel.readCond(_infoStr);
            case EWCGTutorialConditionType.TUTORIAL_DONE_TUTORIAL_ID:
                return WCGTutorialConditionDoneTutorialID.readCond(_infoStr);
            case EWCGTutorialConditionType.TUTORIAL_STAGE_SCENE:
                return WCGTutorialConditionStageScene.readCond(_infoStr);
            case EWCGTutorialConditionType.CHANGE_NAME:
                return WCGTutorialConditionChangeName.readCond(_infoStr);
            case EWCGTutorialConditionType.UNLOCK_FUNC:
                return WCGTutorialConditionUnlockFunc.readCond(_infoStr);
            case EWCGTutorialConditionType.WIN_TIMES_REACH:
                return WCGTutorialConditionPlayerWinTimes.readCond(_infoStr);
            case EWCGTutorialConditionType.PLAYER_PARAM:
                return WCGTutorialConditionPlayerParam.readCond(_infoStr);
            case EWCGTutorialConditionType.ACTIVITY_COUNTER:
                return WCGTutorialConditionActivityCounter.readCond(_infoStr);
            case EWCGTutorialConditionType.COLLECT_CARD_COUNT:
                return WCGTutorialConditionCollectCardCount.readCond(_infoStr);
            case EWCGTutorialConditionType.ASSIGN_DAY_OF_WEEK:
                return WCGTutorialConditionAssignDayOfWeek.readCond(_infoStr);
            case EWCGTutorialConditionType.ACHIEVE_COUNTER:
                return WCGTutorialConditionAchieveCounter.readCond(_infoStr);
            case EWCGTutorialConditionType.SPECIAL:
                return WCGTutorialConditionSpecialcs.readCond(_infoStr);
            case EWCGTutorialConditionType.EQUITABLE_FREE:
                return WCGTutorialConditionEquitableArenaFree.readCond(_infoStr);
            case EWCGTutorialConditionType.C_CAN_GET_ACT_REW:
                return WCGTutorialConditionCanGetActRew.readCond(_infoStr);
            case EWCGTutorialConditionType.P_V_RNG:
                return WCGTutorialConditionPVRng.readCond(_infoStr);
            case EWCGTutorialConditionType.CARD_CAN_UPGRADE:
                return WCGTutorialConditionCardCanUpgrade.readCond(_infoStr);
            case EWCGTutorialConditionType.CARD_NEW_UNLOCK:
                return WCGTutorialConditionCardIsNewUnlock.readCond(_infoStr);
            case EWCGTutorialConditionType.BUF_LAYER:
                return WCGTutorialConditionBufLayer.readCond(_infoStr);
            case EWCGTutorialConditionType.BUF_TIME:
                return WCGTutorialConditionBuffTime.readCond(_infoStr);
            case EWCGTutorialConditionType.GIFT_CAN_BUY:
                return WCGTutorialConditionCanBuyGift.readCond(_infoStr);
            case EWCGTutorialConditionType.CAN_USE_R_EFF:
                return WCGTutorialConditionCanUseRomoteEff.readCond(_infoStr);
            case EWCGTutorialConditionType.C_LANG:
                return WCGTutorialConditionClientLanguage.readCond(_infoStr);
            case EWCGTutorialConditionType.VARIA_RNG:
                return WCGTutorialConditionPlayerVariableRng.readCond(_infoStr);
            case EWCGTutorialConditionType.VARIA_RNG_S:
                return WCGTutorialConditionPlayerVariableRngSenior.readCond(_infoStr);
            case EWCGTutorialConditionType.C_IN_ACT:
                return WCGTutorialConditionInActivity.readCond(_infoStr);
            case EWCGTutorialConditionType.CLEAR_MAIN_VIEW_T:
                return WCGTutorialConditionClearMainView.readCond(_infoStr);
            case EWCGTutorialConditionType.C_PVE_LEVEL_PASSED:
                return WCGTutorialConditionPVELevelPassed.readCond(_infoStr);
            case EWCGTutorialConditionType.SKIN_TIME:
                return WCGTutorialConditionSkinTime.readCond(_infoStr);
            case EWCGTutorialConditionType.HAS_SKIN:
                return WCGTutorialConditionHasSkin.readCond(_infoStr);
            case EWCGTutorialConditionType.C_PLAT:
                return WCGTutorialConditionClientPlat.readCond(_infoStr);
            case EWCGTutorialConditionType.C_P_NAME:
                return WCGTutorialConditionPackName.readCond(_infoStr);
            case EWCGTutorialConditionType.C_SELECT_RACE:
                return WCGTutorialConditionFirstTimesSelectRace.readCond(_infoStr);
            case EWCGTutorialConditionType.C_FUNC_ENABLE:
                return WCGTutorialConditionFuncEnable.readCond(_infoStr);
            case EWCGTutorialConditionType.C_BUY_TIMES:
                return WCGTutorialConditionGoodsBuyTimes.readCond(_infoStr);
            case EWCGTutorialConditionType.ACTIVITY_DONE_ID_LIST:
                return WCGTutorialConditionDoneActivityIDList.readCond(_infoStr);
            case EWCGTutorialConditionType.CARD_LEVEL:
                return WCGTutorialConditionCardLevel.readCond(_infoStr);
            case EWCGTutorialConditionType.ACTIVITY_CAN_JOIN:
                return WCGTutorialConditionActivityCanJoin.readCond(_infoStr);
            case EWCGTutorialConditionType.HAS_U_ITEM_C:
                return WCGTutorialConditionBagHasItem.readCond(_infoStr);
        }
        return WCGTutorialConditionFalse.readCond(_infoStr);
    }
}
