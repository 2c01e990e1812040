/// <summary>
/// Evaluates player-variable expressions against the player manager's playerInfo and tests the
/// result against a range. The VARIA_RNG dealer checks one computed value against the fixed
/// RangeValue stored in its condition. The VARIA_RNG_S dealer also computes the minimum and the
/// maximum from their own variable expressions and then calls the static WCGIntRange.inRange, so
/// its bounds can change with player state. All three expressions in that form are computed on each
/// call, in the order value, minimum, maximum, before the test is made.
/// </summary>
public class TutorialPlayerVariableRngDealer : _AWCGBasicTutorialConditionDealer
{
    public override EWCGTutorialConditionType conditionType
    {
        get
        {
            return EWCGTutorialConditionType.VARIA_RNG;
        }
    }

    public override bool isEnable(_AWCGBasicTutorialCondition _condition, WCGPlayerVariableVarInfo _varVariableInfo)
    {
        WCGTutorialConditionPlayerVariableRng _cPlayerVariableRng = (_condition as WCGTutorialConditionPlayerVariableRng);

        long _value = WCGSingleton<WCGPlayerVariableDeal>.instance.CalculateVariableResult(WCGSingleton<WCGPlayerMgr>.instance.playerInfo, _cPlayerVariableRng.variableObj);

        return _cPlayerVariableRng.RangeValue.inRange(_value);
    }
}

public class TutorialPlayerVariableRngSeniorDealer : _AWCGBasicTutorialConditionDealer
{
	public override EWCGTutorialConditionType conditionType
	{
		get
		{
			return EWCGTutorialConditionType.VARIA_RNG_S;
		}
	}

	public override bool isEnable(_AWCGBasicTutorialCondition _condition, WCGPlayerVariableVarInfo _varVariableInfo)
	{
		WCGTutorialConditionPlayerVariableRngSenior condition = (_condition as WCGTutorialConditionPlayerVariableRngSenior);
		long _value = WCGSingleton<WCGPlayerVariableDeal>.instance.CalculateVariableResult(WCGSingleton<WCGPlayerMgr>.instance.playerInfo, condition.variableObj);
		long _valueMin = WCGSingleton<WCGPlayerVariableDeal>.instance.CalculateVariableResult(WCGSingleton<WCGPlayerMgr>.instance.playerInfo, condition.variableMin);
		long _valueMax = WCGSingleton<WCGPlayerVariableDeal>.instance.CalculateVariableResult(WCGSingleton<WCGPlayerMgr>.instance.playerInfo, condition.variableMax);

		return WCGIntRange.inRange(_value, _valueMin, _valueMax);
	}
}
