/*
 * Decides whether a tutorial condition tree currently holds. The constructor fills a table indexed
 * by EWCGTutorialConditionType with one dealer per condition type. Evaluating a group does one of
 * three things: it returns trueEnable when there is no condition; it asks the dealer for a leaf
 * condition; or it combines child groups with AND or OR. Every outcome of a group is compared with
 * its trueEnable flag, so a false flag inverts it.
 */
using System;
using System.Collections.Generic;
using GarvaFen;

public class WCGTutorialConditionDeal : WCGSingleton<WCGTutorialConditionDeal> {
    #region 构造函数
    public WCGTutorialConditionDeal() {
        // One slot per enum value, so each dealer's conditionType must be below the number of enum
        // values.
        this.dealerList = new _AWCGBasicTutorialConditionDealer[Enum.GetValues(typeof(EWCGTutorialConditionType)).Length];

        //注册条件处理类
        RegDealer(new TutorialFalseDealer ());
        RegDealer(new TutorialPlayerLevelDealer());
        RegDealer(new TutorialDoneIdDealer());
        RegDealer(new TutorialStageSceneDealer());
        RegDealer(new TutorialChangeName());
        RegDealer(new TutorialUnlockFunc());
        RegDealer(new TutorialPlayerWinTimesDealer());
        RegDealer(new TutorialPlayerParamDealer());
        RegDealer(new TutorialActivityCounterDealer());
        RegDealer(new TutorialCollectCardCountDealer());
        RegDealer(new TutorialAssignDayOfWeekDealer());
        RegDealer(new TutorialAchieveCounterDealer());
        RegDealer(new TutorialSpecialDealer());
        RegDealer(new TutorialEquitableArenaFreeDealer());
        RegDealer(new TutorialCanGetActRewDealer());
        RegDealer(new TutorialPVRngDealer());
        RegDealer(new TutorialBufLayerDealer());
        RegDealer(new TutorialBufTimeDealer());
        RegDealer(new TutorialCanBuyGiftDealer());
        RegDealer(new TutorialCanUseRemoteEffDealer());
        RegDealer(new TutorialCardCanUpgradeDealer());
        RegDealer(new TutorialHasNewCardUnlockDealer());
        RegDealer(new TutorialClientLangeuageDealer());
        RegDealer(new TutorialPlayerVariableRngDealer());
        RegDealer(new TutorialInActivityDealer());
        RegDealer(new TutorialClearMainViewDealer());
        RegDealer(new TutorialPVELevelPassedDealer());
        RegDealer(new TutorialSkinTimeDealer());
        RegDealer(new TutorialHasSkinDealer());
        RegDealer(new TutorialClientPlatDealer());
        RegDealer(new TutorialClientPacknameDealer());
        RegDealer(new TutorialClientFirstTimesSelectRaceDealer());
        RegDealer(new TutorialClientFuncEnableDealer());
        RegDealer(new TutorialGoodsBuyTimesEnableDealer());
        RegDealer(new TutorialActivityDoneDealer());
        RegDealer(new TutorialCardLevelDealer());
        RegDealer(new TutorialActivityCanJoinDealer());
        RegDealer(new TutorialBagHasItemDealer());
        RegDealer(new TutorialPlayerVariableRngSeniorDealer());
    }

    #endregion 
    private _AWCGBasicTutorialConditionDealer[] dealerList;


    #region 方法
    /// <summary>
    /// 注册条件处理器
    /// </summary>
    /// <param name="_condition"></param>
    private void RegDealer(_AWCGBasicTutorialConditionDealer _condition) {
        if (_condition == null) {
            return;
        }

        // A later dealer for the same conditionType overwrites the earlier one.
        this.dealerList[(int)_condition.conditionType] = _condition;
    }
    
    public bool IsEnable(_AWCGBasicTutorialCondition _condition, WCGPlayerVariableVarInfo _varVariableInfo) {
        if (_condition == null) {
            return false;
        }

        int _index = (int)_condition.conditionType;
        // An index past the table yields false, and so does an unregistered dealer, which also
        // logs an error.
        if (_index >= this.dealerList.Length) {
            return false;
        }

        _AWCGBasicTutorialConditionDealer _dealer = this.dealerList[_index];
        if (_dealer == null) {
            UnityEngine.Debug.LogError("条件处理器没有注册:" + _condition.conditionType);
            return false;
        }

        return _dealer.isEnable(_condition, _varVariableInfo);
    }

    /// <summary>
    /// A null group counts as satisfied. Otherwise the result is compared with trueEnable: a leaf
    /// whose dealer returns false under trueEnable false gives false == false, which is true.
    /// </summary>
    public bool IsEnable(WCGTutorialConditionGroupObj _condition, WCGPlayerVariableVarInfo _varVariableInfo = null) {
        bool _result = true;

        if (_condition == null) {
            return true;
        }

        if (!_condition.hasCondition()) {
            return (_result == _condition.trueEnable);
        }

        // A leaf of type NONE is not sent to the dealer; the group falls through to its child list
        // instead.
        if (_condition.conditionObj.conditionType != EWCGTutorialConditionType.NONE) {
            return (IsEnable(_condition.conditionObj.condition, _varVariableInfo) == _condition.trueEnable);
        }

        return (IsEnable(_condition.childConditionList, _varVariableInfo, _condition.judgeType) == _condition.trueEnable);
    }

    public bool IsEnable(List<WCGTutorialConditionGroupObj> _condGroupList, WCGPlayerVariableVarInfo _varVariableInfo, EWCGJudgeChar _type) {
        if (_condGroupList == null || _condGroupList.Count <= 0) {
            return true;
        }

        WCGTutorialConditionGroupObj _groupObj = null;
        for (int _i = 0; _i < _condGroupList.Count; _i++) {
            _groupObj = _condGroupList[_i];
            if (_groupObj == null) {
                continue;
            }

            // OR returns true at the first child that holds. AND returns false at the first child
            // that fails.
            if (_type == EWCGJudgeChar.OR) {
                if (IsEnable(_groupObj, _varVariableInfo)) {
                    return true;
                }
            } else if (_type == EWCGJudgeChar.AND) {
                if (!IsEnable(_groupObj, _varVariableInfo)) {
                    return false;
                }
            } else {
                if (!IsEnable(_groupObj, _varVariableInfo)) {
                    return false;
                }
            }
        }

        // The loop only finishes without returning when OR found no passing child or every
        // non-null child passed. A list of only null entries therefore gives false under OR and
        // true otherwise.
        if (_type == EWCGJudgeChar.OR) {
            return false;
        }

        if (_type == EWCGJudgeChar.AND) {
            return true;
        }

        return true;
    }
    #endregion
}
