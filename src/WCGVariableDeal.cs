/*
 * Computes a long value for an effect variable expression by walking a tree of variable groups and
 * sending each leaf to a dealer chosen by its variable type. The constructor fills a dealer table
 * indexed by EWCGVariableType. The list overload folds sibling groups by calType, the group
 * overload recurses into children or falls back to its own leaf, and the private overload looks up
 * the dealer and asks it for the value.
 */
using System.Collections.Generic;



/// <summary>
/// 变量处理器类。
/// </summary>
public class WCGVariableDeal : WCGSingleton<WCGVariableDeal>
{
	/// <summary>
	/// 变量处理器实例列表。
	/// </summary>
	private VariableDealer[] dealerList;

	/// <summary>
	/// WCGVariableDeal构造函数。
	/// </summary>
	public WCGVariableDeal()
	{
		// Each dealer sits at the index equal to its VariableType's integer value. The enum's
		// values must therefore lie between 0 and the value count minus one, or RegDealer throws
		// an index error.
		int _funcCount = System.Enum.GetValues(typeof(EWCGVariableType)).Length;
		dealerList = new VariableDealer[_funcCount];

		// A dealer registered later for the same VariableType replaces the earlier one. Types left
		// without a dealer stay null and are reported when they are looked up.
		RegDealer(new NumVariableDealer());
		RegDealer(new ProVariableDealer());
		RegDealer(new ValueVariableDealer());
		RegDealer(new BuffLayerVariableDealer());
		RegDealer(new BuffTypeLayerVariableDealer());
		RegDealer(new SpecialVariableDealer());
		RegDealer(new TeamProVariableDealer());
		RegDealer(new TeamValueVariableDealer());
		RegDealer(new CostVariableDealer());
		RegDealer(new RndVariableDealer());
		RegDealer(new AIValueVariableDealer());
		RegDealer(new ActorValueVariableDealer());
		RegDealer(new SpActorValueVariableDealer());
		RegDealer(new BattleValueVariableDealer());
		RegDealer(new SpecialGroupPropertyVariableDealer());
		RegDealer(new SpecialGroupValueVariableDealer());
		RegDealer(new CampPropertyVariableDealer());
		RegDealer(new SpecialGroupResourceVariableDealer());
		RegDealer(new SpecialCampResourceVariableDealer());
		RegDealer(new VarValueVariableDealer());
		RegDealer(new OwnerValueVariableDealer());
	}

	/// <summary>
	/// 注册变量处理器实例方法。
	/// </summary>
	/// <param name="_dealer">变量处理器。</param>
	public void RegDealer(VariableDealer _dealer)
	{
		// A null dealer is ignored.
		if (_dealer == null)
		{
			return;
		}

		dealerList[(int)_dealer.VariableType] = _dealer;
	}

	/// <summary>
	/// 计算变量结果值函数。
	/// </summary>
	/// <param name="_caster">施法者。</param>
	/// <param name="_target">目标。</param>
	/// <param name="_obj">变量对象。</param>
	/// <param name="_variableInfo">变量关联信息。</param>
	/// <param name="_timeline">时间点。</param>
	private long CalculateVariableResult(WCGActorLogic _caster, WCGActorLogic _target, _AWCGBasicVariableObj _obj, WCGEffectVariableInfo _variableInfo, long _timeline)
	{
		// A null variable object counts as 0.
		if (_obj == null)
		{
			return 0;
		}
		VariableDealer _dealer = dealerList[(int)_obj.variableType];
		// An unregistered type logs an error and contributes 0 instead of throwing.
		if (_dealer == null)
		{
			UnityEngine.Debug.LogError("处理器没有注册:" + _obj.variableType);
			return 0;
		}

		return _dealer.VariableValue(_caster, _target, _obj, _variableInfo, _timeline);
	}

	/// <summary>
	/// 计算变量结果值函数。
	/// </summary>
	/// <param name="_caster">施法者。</param>
	/// <param name="_target">目标。</param>
	/// <param name="_groupList">变量组对象列表。</param>
	/// <param name="_variableInfo">变量关联信息。</param>
	/// <param name="_timeline">时间点。</param>
	public long CalculateVariableResult(WCGActorLogic _caster, WCGActorLogic _target, List<WCGVariableGroupObj> _groupList, WCGEffectVariableInfo _variableInfo, long _timeline)
	{
		// A null or empty list yields 0.
		if (_groupList == null || _groupList.Count <= 0)
		{
			return 0;
		}

		// Groups fold into one running result in list order, starting from 0. For example, [ADD
		// 10, MUL 3, SUB 4] gives 10, then 30, then 26, while a MUL placed first would give 0
		// times anything.
		long _result = 0;
		WCGVariableGroupObj _groupObj = null;
		for (int i = 0; i < _groupList.Count; i++)
		{
			_groupObj = _groupList[i];
			if (_groupObj == null)
			{
				continue;
			}

			switch (_groupObj.calType)
			{
				// NONE is treated the same as ADD.
				case EWCGVariableCalType.NONE:
				case EWCGVariableCalType.ADD:
					{
						_result += this.CalculateVariableResult(_caster, _target, _groupObj, _variableInfo, _timeline);
					}
					break;
				case EWCGVariableCalType.SUB:
					{
						_result -= this.CalculateVariableResult(_caster, _target, _groupObj, _variableInfo, _timeline);
					}
					break;
				case EWCGVariableCalType.MUL:
					{
						_result *= this.CalculateVariableResult(_caster, _target, _groupObj, _variableInfo, _timeline);
					}
					break;
				case EWCGVariableCalType.DIV:
					{
						// A zero divisor sets the result to 0 rather than throwing. Otherwise long
						// division truncates toward zero, so 7 / 2 is 3 and -7 / 2 is -3.
						long _divisor = this.CalculateVariableResult(_caster, _target, _groupObj, _variableInfo, _timeline);
						if (_divisor != 0)
						{
							_result /= _divisor;
						}
						else
						{
							_result = 0;
						}
					}
					break;
				case EWCGVariableCalType.MAX:
					{
						// MAX keeps the larger of the running result and this group's value.
						// Because the result starts at 0, a leading MAX of -5 leaves 0.
						long _maxValue = this.CalculateVariableResult(_caster, _target, _groupObj, _variableInfo, _timeline);
						if (_result < _maxValue)
						{
							_result = _maxValue;
						}
					}
					break;
				case EWCGVariableCalType.MIN:
					{
						// MIN keeps the smaller of the two, so a leading MIN of 5 likewise leaves
						// 0.
						long _minValue = this.CalculateVariableResult(_caster, _target, _groupObj, _variableInfo, _timeline);
						if (_result > _minValue)
						{
							_result = _minValue;
						}
					}
					break;
				// Unlisted calTypes skip the group without evaluating it.
				default:
					break;
			}
		}
		return _result;
	}

	/// <summary>
	/// 计算变量结果值函数。
	/// </summary>
	/// <param name="_caster">施法者。</param>
	/// <param name="_target">目标。</param>
	/// <param name="_groupObj">变量组对象。</param>
	/// <param name="_variableInfo">变量关联信息。</param>
	/// <param name="_timeline">时间点。</param>
	public long CalculateVariableResult(WCGActorLogic _caster, WCGActorLogic _target, WCGVariableGroupObj _groupObj, WCGEffectVariableInfo _variableInfo, long _timeline)
	{
		// A group for which hasVariable reports no variable contributes 0.
		if (_groupObj == null || ! _groupObj.hasVariable())
		{
			return 0;
		}

		// Child groups take precedence: the list overload folds them, and each child may recurse
		// again, so the tree is walked depth first. The group's own variableObj is used only when
		// the group has no children.
		if (_groupObj.childGroupList.Count > 0)
		{
			return this.CalculateVariableResult(_caster, _target, _groupObj.childGroupList, _variableInfo, _timeline);
		}
		else
		{
			// In the leaf case, the stored variable info goes to the private overload for the
			// dealer lookup.
			return this.CalculateVariableResult(_caster, _target, _groupObj.variableObj.variableInfo, _variableInfo, _timeline);
		}
	}
}



/// <summary>
/// 抽象类，变量处理器。
/// </summary>
public abstract class VariableDealer
{
	/// <summary>
	/// This is the key under which the dealer is stored in the table.
	/// </summary>
	abstract public EWCGVariableType VariableType
	{
		get;
	}

	/// <summary>
	/// Returns the value of one leaf variable. Caster, target, effect info and timeline are passed
	/// through so that a dealer may use any of them.
	/// </summary>
	abstract public long VariableValue(WCGActorLogic _caster, WCGActorLogic _target, _AWCGBasicVariableObj _obj, WCGEffectVariableInfo _variableInfo, long _timeline);
}


/// <summary>
/// NumVariableDealer类。
/// </summary>
public class NumVariableDealer : VariableDealer
{
	/// <summary>
	/// 变量类型。
	/// </summary>
	override public EWCGVariableType VariableType
	{
		get
		{
			return EWCGVariableType.NUM;
		}
	}

	/// <summary>
	/// 获取变量结果值函数。
	/// </summary>
	/// <param name="_caster">施法者。</param>
	/// <param name="_target">目标。</param>
	/// <param name="_obj">变量对象。</param>
	/// <param name="_variableInfo">变量关联信息。</param>
	/// <param name="_timeline">时间点。</param>
	public override long VariableValue(WCGActorLogic _caster, WCGActorLogic _target, _AWCGBasicVariableObj _obj, WCGEffectVariableInfo _variableInfo, long _timeline)
	{
		// Returns the constant stored in the variable object, ignoring caster, target and
		// timeline.
		return (_obj as WCGVariableNum).Value;
	}
}


/// <summary>
/// RndVariableDealer类。
/// </summary>
public class RndVariableDealer : VariableDealer
{
	/// <summary>
	/// 变量类型。
	/// </summary>
	override public EWCGVariableType VariableType
	{
		get
		{
			return EWCGVariableType.RND;
		}
	}

	/// <summary>
	/// 获取变量结果值函数。
	/// </summary>
	/// <param name="_caster">施法者。</param>
	/// <param name="_target">目标。</param>
	/// <param name="_obj">变量对象。</param>
	/// <param name="_variableInfo">变量关联信息。</param>
	/// <param name="_timeline">时间点。</param>
	public override long VariableValue(WCGActorLogic _caster, WCGActorLogic _target, _AWCGBasicVariableObj _obj, WCGEffectVariableInfo _variableInfo, long _timeline)
	{
		// Needs a caster whose BelongTeam and BattleMgr are set. The maxValue and the timeline are
		// handed to that battle manager's Random.
		return _caster.BelongTeam.BattleMgr.Random((_obj as WCGVariableRnd).maxValue, _timeline);
	}
}
