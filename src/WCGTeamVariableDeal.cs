/*
 * Turns a configured expression tree into one long value for a battle team. The constructor fills
 * a table with one dealer per variable type. Evaluating a group either folds its children's values
 * left to right, each with its own operation, or hands its single variable to the dealer stored
 * under that variable's type. Dealers are only looked up after construction. A later registration
 * for the same type replaces the earlier one.
 */
using System;
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;

public class WCGTeamVariableDeal : WCGSingleton<WCGTeamVariableDeal> {
	#region 构造函数
	public WCGTeamVariableDeal() {
		// The table has one slot per value of EWCGTeamVariableType. Each type's integer value must
		// be below that count, or RegDealer and the lookup throw IndexOutOfRangeException.
		int _large = Enum.GetValues(typeof(EWCGTeamVariableType)).Length;
		this.dealerList = new _TeamVariableDealer[_large];

		RegDealer(new _TeamNumVariableDealer());
		RegDealer(new _TeamValueVariableDealer());
		RegDealer(new _TeamProVariableDealer());
		RegDealer(new _TeamRndVariableDealer());
		RegDealer(new _SpecialGroupPropertyVariableDealer());
        RegDealer(new _SpecialGroupValueVariableDealer());
        RegDealer(new _CampPropertyVariableDealer());
        RegDealer(new _SpecialGroupResourceVariableDealer());
        RegDealer(new _SpecialCampResourceVariableDealer());

        //统计
        RegDealer(new _AllTeamValueVariableDealer());
        RegDealer(new _AvgTeamValueVariableDealer());
        RegDealer(new _AvgCampValueVariableDealer());
        RegDealer(new _AllCampValueVariableDealer());
        RegDealer(new _AllCampTeamNumVariableDealer());
    }
    #endregion

    private _TeamVariableDealer[] dealerList;

    public void RegDealer(_TeamVariableDealer _dealer) {
		if (_dealer == null) {
			return;
		}

		// A null dealer is ignored, and a dealer whose VariableType is already registered
		// overwrites the earlier one.
		this.dealerList[(int)_dealer.VariableType] = _dealer;
	}
    private long CalculateVariableResult(WCGBattleTeam _team, _AWCGBasicTeamVariableObj _obj, long _timeline) {
		if (_obj == null) {
			return 0;
		}

		// There is no bounds check here, so a type value outside the table throws rather than
		// reaching the unregistered branch, which logs and yields 0.
		_TeamVariableDealer _deal = this.dealerList[(int)_obj.variableType];

		if (_deal == null) {
			Debug.LogError("处理器没有注册:" + _obj.variableType);
			return 0;
		}

		return _deal.VariableValue(_team, _obj, _timeline);
	}

	/// <summary>
	/// Each child is evaluated through the group overload, which may recurse, and is folded into a
	/// running result that starts at 0. For example, children ADD 5, MUL 3, SUB 2 give 0+5=5, then
	/// 15, then 13.
	/// </summary>
	public long CalculateVariableResult(WCGBattleTeam _team, List<WCGTeamVariableGroupObj> _groupList, long _timeline) {
		if (_groupList == null || _groupList.Count <= 0) {
			return 0;
		}

		long _result = 0;
		WCGTeamVariableGroupObj _obj = null;

		for (int _i = 0; _i < _groupList.Count; _i++) {
			_obj = _groupList[_i];

			if (_obj == null) {
				continue;
			}

			switch (_obj.calType) {
				case EWCGVariableCalType.NONE:
				case EWCGVariableCalType.ADD:
					_result += CalculateVariableResult(_team, _obj, _timeline);
					break;
				case EWCGVariableCalType.SUB:
					_result -= CalculateVariableResult(_team, _obj, _timeline);
					break;
				case EWCGVariableCalType.MUL:
					// MUL multiplies whatever has been folded so far, so a MUL child first in the
					// list multiplies 0 and yields 0.
					_result *= CalculateVariableResult(_team, _obj, _timeline);
					break;
				case EWCGVariableCalType.DIV:
					long _divideValue = CalculateVariableResult(_team, _obj, _timeline);
					if (_divideValue != 0) {
						_result /= _divideValue;
					} else {
						// A zero divisor resets the whole running result to 0. Otherwise division
						// truncates, so 7 then DIV 2 gives 3.
						_result = 0;
					}

					break;
				case EWCGVariableCalType.MAX:
					long _maxValue = CalculateVariableResult(_team, _obj, _timeline);
					// MAX and MIN also compare against a result that starts at 0, so a first MAX
					// child of -3 leaves 0 and a first MIN child of 5 leaves 0.
					if (_result < _maxValue) {
						_result = _maxValue;
					}

					break;
				case EWCGVariableCalType.MIN:
					long _minValue = CalculateVariableResult(_team, _obj, _timeline);
					if (_result > _minValue) {
						_result = _minValue;
					}

					break;
				default:
					break;
			}
		}

		return _result;
	}

	public long CalculateVariableResult(WCGBattleTeam _team, WCGTeamVariableGroupObj _groupObj, long _timeline) {
		if (_groupObj == null || !_groupObj.hasVariable()) {
			return 0;
		}

		// Children win: when a group has any, its own variableObj is never read.
		if (_groupObj.childGroupList.Count > 0) {
			return CalculateVariableResult(_team, _groupObj.childGroupList, _timeline);
		}

		return CalculateVariableResult(_team, _groupObj.variableObj.variableInfo, _timeline);
	}
}
