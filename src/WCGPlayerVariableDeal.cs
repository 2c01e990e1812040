/*
 * Turns player variable definitions into long values. One singleton holds an array of dealers,
 * with one slot for each EWCGPlayerVariableType value, and the constructor fills the slots. A
 * group with children combines its child list from left to right, each entry applying its calType
 * to a running total. A leaf group hands its variableInfo to the dealer registered for that
 * object's variableType. Each dealer casts the object to its concrete variable class and reads the
 * value from the player info, from the temporary variable info passed down the calls, or from a
 * manager singleton.
 */
using UnityEngine;

using System;
using System.Collections.Generic;
using GarvaFen;

/// <summary>
/// 玩家变量运算者.
/// </summary>
public class WCGPlayerVariableDeal : WCGSingleton<WCGPlayerVariableDeal>
{
    /// <summary>
    /// 所有的变量处理者.
    /// </summary>
    PlayerVariableDealer[] dealerList;

    public WCGPlayerVariableDeal()
    {
        // The array length is the number of enum values, and both RegDealer and the lookup index
        // it by the enum's integer value. Every EWCGPlayerVariableType value must therefore be
        // below that count, or the index goes out of range.
        int variableCount = Enum.GetValues(typeof(EWCGPlayerVariableType)).Length;
        dealerList = new PlayerVariableDealer[variableCount];

        // Any type with no dealer registered here keeps a null slot. Evaluating that type logs an
        // error and yields 0.
        RegDealer(new PlayerVariableDealerNum());
        RegDealer(new PlayerVariableDealerProperty());
        RegDealer(new PlayerVariableDealerValue());
        RegDealer(new PlayerVariableDealerVarValue());
        RegDealer(new PlayerVariableDealerRnd());
        RegDealer(new PlayerVariableDealerCard());
        RegDealer(new PlayerVariableDealerBufL());
        RegDealer(new PlayerVariableDealerBufT());
        RegDealer(new PlayerVariableDealerItemCount());
        RegDealer(new PlayerVariableDealerActStep());
    }
    /// <summary>
    /// 注册处理者.
    /// </summary>
    /// <param name="_dealer">Dealer.</param>
    public void RegDealer(PlayerVariableDealer _dealer)
    {
        // A null dealer is ignored, and its slot is left as it was.
        if (_dealer == null)
        {
            return;
        }
        // Registering a second dealer for the same VariableType replaces the first one.
        dealerList[(int)_dealer.VariableType] = _dealer;
    }
    /// <summary>
    /// 计算variableobj的值.
    /// </summary>
    /// <param name="_obj">_obj.</param>
    /// <param name="_variableInfo">_variable info.</param>
    private long CalculateVariableResult(WCGPlayerInfo _playerInfo, _AWCGBasicPlayerVariableObj _obj, WCGPlayerVariableVarInfo _variableInfo)
    {
        if (_obj == null)
        {
            return 0;
        }
        // The variable object's own type selects the dealer, so the object must be the concrete
        // class that dealer casts to.
        PlayerVariableDealer mainDealer = dealerList[(int)(_obj.variableType)];
        if (mainDealer == null)
        {
            Debug.LogError("处理器没有注册:" + _obj.variableType);
            return 0;
        }
        return mainDealer.PlayerVariableValue(_playerInfo, _obj, _variableInfo);
    }
    /// <summary>
    /// 计算玩家变量组列表数值.
    /// </summary>
    /// <returns>The variable result.</returns>
    /// <param name="_groupList">玩家数值结构.</param>
    /// <param name="_variableInfo">玩家变量信息.</param>
    public long CalculateVariableResult(WCGPlayerInfo _playerInfo, List<WCGPlayerVariableGroupObj> _groupList, WCGPlayerVariableVarInfo _variableInfo)
    {
        // An empty or null list evaluates to 0.
        if (_groupList == null || _groupList.Count <= 0)
        {
            return 0;
        }
        // The total starts at 0 and the entries fold strictly in order, with no precedence. For
        // [ADD 5, MUL 3, SUB 2] the steps are 0+5=5, then 5*3=15, then 15-2=13. If the first entry
        // is MUL the total stays 0. A leading MAX over a negative value, or a leading MIN over a
        // positive one, also leaves 0.
        long result = 0;
        WCGPlayerVariableGroupObj tmpObj = null;
        for (int i = 0; i < _groupList.Count; i++)
        {
            tmpObj = _groupList[i];
            // A null entry is skipped and leaves the total unchanged.
            if (tmpObj == null)
            {
                continue;
            }
            switch (tmpObj.calType)
            {
                case EWCGVariableCalType.NONE:
                case EWCGVariableCalType.ADD:
                    // This calls the group overload, which may recurse into child lists. A nested
                    // group therefore acts like a bracketed subexpression inside the fold.
                    result += CalculateVariableResult(_playerInfo, tmpObj, _variableInfo);
                    break;
                case EWCGVariableCalType.SUB:
                    result -= CalculateVariableResult(_playerInfo, tmpObj, _variableInfo);
                    break;
                case EWCGVariableCalType.MUL:
                    result *= CalculateVariableResult(_playerInfo, tmpObj, _variableInfo);
                    break;
                case EWCGVariableCalType.DIV:
                    // Long division truncates toward zero: 7 / 2 gives 3 and -7 / 2 gives -3. A
                    // zero divisor resets the whole total to 0 instead of throwing.
                    long divTmp = CalculateVariableResult(_playerInfo, tmpObj, _variableInfo);
                    if (divTmp != 0)
                    {
                        result /= divTmp;
                    }
                    else
                    {
                        result = 0;
                    }
                    break;
                case EWCGVariableCalType.MAX:
                    // MAX can only raise the running total, up to this entry's value.
                    long maxTmp = CalculateVariableResult(_playerInfo, tmpObj, _variableInfo);
                    if (result < maxTmp)
                    {
                        result = maxTmp;
                    }
                    break;
                case EWCGVariableCalType.MIN:
                    // MIN can only lower the running total, down to this entry's value.
                    long minTmp = CalculateVariableResult(_playerInfo, tmpObj, _variableInfo);
                    if (result > minTmp)
                    {
                        result = minTmp;
                    }
                    break;
                // A calType not listed above contributes nothing.
                default:
                    break;
            }
        }
        return result;
    }
    /// <summary>
    /// 计算玩家变量组数值.
    /// </summary>
    /// <returns>The variable result.</returns>
    /// <param name="_playerInfo">玩家属性结构.</param>
    /// <param name="_groupObj">Group object.</param>
    /// <param name="_variableInfo">玩家变量信息.</param>
    public long CalculateVariableResult(WCGPlayerInfo _playerInfo, WCGPlayerVariableGroupObj _groupObj, WCGPlayerVariableVarInfo _variableInfo = null)
    {
        // A null group, or one whose hasVariable reports false, counts as 0.
        if (_groupObj == null || !_groupObj.hasVariable())
        {
            return 0;
        }

        // When a group has children, only they are evaluated and its own variableObj is not read.
        // childGroupList must be non-null here.
        if (_groupObj.childGroupList.Count > 0)
        {
            return CalculateVariableResult(_playerInfo, _groupObj.childGroupList, _variableInfo);
        }

        // A leaf group goes to the private overload, which picks the dealer by the variable's
        // type.
        return CalculateVariableResult(_playerInfo, _groupObj.variableObj.variableInfo, _variableInfo);
    }
}
/// <summary>
/// 玩家变量的运算器.
/// 每一个类继承这个类.
/// 处理不同类型的变量运算.
/// </summary>
public abstract class PlayerVariableDealer
{
    #region properties

    /// <summary>
    /// This value is the slot the dealer occupies in WCGPlayerVariableDeal's array.
    /// </summary>
    public abstract EWCGPlayerVariableType VariableType
    {
        get;
    }

    #endregion //--- end of properties

    #region functions

    /// <summary>
    /// This computes one variable's value. _playerInfo and _variableInfo are passed through
    /// unchanged from the group evaluation.
    /// </summary>
    public abstract long PlayerVariableValue(WCGPlayerInfo _playerInfo, _AWCGBasicPlayerVariableObj _obj, WCGPlayerVariableVarInfo _variableInfo);

    #endregion //--- end of functions
}

#region 实现具体的每一个运算器

/// <summary>
/// 处理数值的变量.
/// </summary>
public class PlayerVariableDealerNum : PlayerVariableDealer
{
    #region properties

    public override EWCGPlayerVariableType VariableType
    {
        get { return EWCGPlayerVariableType.NUM; }
    }

    #endregion //--- end of properties

    #region functions

    public override long PlayerVariableValue(WCGPlayerInfo _playerInfo, _AWCGBasicPlayerVariableObj _obj, WCGPlayerVariableVarInfo _variableInfo)
    {
        // The direct cast throws InvalidCastException unless _obj is a WCGPlayerVariableNum.
        return ((WCGPlayerVariableNum)_obj).Value;
    }

    #endregion //--- end of functions
}
/// <summary>
/// 处理随机数的变量.
/// </summary>
public class PlayerVariableDealerRnd : PlayerVariableDealer
{
    #region properties

    public override EWCGPlayerVariableType VariableType
    {
        get { return EWCGPlayerVariableType.RND; }
    }

    #endregion //--- end of properties

    #region functions

    public override long PlayerVariableValue(WCGPlayerInfo _playerInfo, _AWCGBasicPlayerVariableObj _obj, WCGPlayerVariableVarInfo _variableInfo)
    {
        // The int overload of Random.Range excludes its maximum, so a maxValue of 10 gives 0 to 9.
        // A new value is drawn on each evaluation.
        return UnityEngine.Random.Range(0, ((WCGPlayerVariableRnd)_obj).maxValue);
    }

    #endregion //--- end of functions
}

/// <summary>
/// 处理数值的变量.
/// </summary>
public class PlayerVariableDealerProperty : PlayerVariableDealer
{
    #region properties

    public override EWCGPlayerVariableType VariableType
    {
        get { return EWCGPlayerVariableType.PROPERTY; }
    }

    #endregion //--- end of properties

    #region functions

    public override long PlayerVariableValue(WCGPlayerInfo _playerInfo, _AWCGBasicPlayerVariableObj _obj, WCGPlayerVariableVarInfo _variableInfo)
    {
        if (_playerInfo == null)
        {
            return 0;
        }
        return 0;
    }

    #endregion //--- end of functions
}
/// <summary>
/// 玩家数值数值.
/// </summary>
public class PlayerVariableDealerValue : PlayerVariableDealer
{
    #region properties

    public override EWCGPlayerVariableType VariableType
    {
        get { return EWCGPlayerVariableType.VALUE; }
    }

    #endregion //--- end of properties

    #region functions

    public override long PlayerVariableValue(WCGPlayerInfo _playerInfo, _AWCGBasicPlayerVariableObj _obj, WCGPlayerVariableVarInfo _variableInfo)
    {
        // With no player info the result is 0. Otherwise the player's stored value for ValueType
        // is returned.
        WCGPlayerVariablePlayerValue obj = _obj as WCGPlayerVariablePlayerValue;
        if (_playerInfo == null)
        {
            return 0;
        }
        return _playerInfo.getValue(obj.ValueType);
    }

    #endregion //--- end of functions
}
/// <summary>
/// 临时变量数值.
/// </summary>
public class PlayerVariableDealerVarValue : PlayerVariableDealer
{
    #region properties

    public override EWCGPlayerVariableType VariableType
    {
        get { return EWCGPlayerVariableType.VAR_V; }
    }

    #endregion //--- end of properties

    #region functions

    public override long PlayerVariableValue(WCGPlayerInfo _playerInfo, _AWCGBasicPlayerVariableObj _obj, WCGPlayerVariableVarInfo _variableInfo)
    {
        // This reads from the _variableInfo passed down the calls. The group overload defaults
        // that argument to null, so callers evaluating VAR_V variables must supply one.
        WCGPlayerVariableVarValue obj = _obj as WCGPlayerVariableVarValue;
        return _variableInfo.getValue(obj.vType);
    }

    #endregion //--- end of functions
}
/// <summary>
/// 卡牌数量.
/// </summary>
public class PlayerVariableDealerCard : PlayerVariableDealer
{
    #region properties

    public override EWCGPlayerVariableType VariableType
    {
        get { return EWCGPlayerVariableType.CARD; }
    }

    #endregion //--- end of properties

    #region functions

    public override long PlayerVariableValue(WCGPlayerInfo _playerInfo, _AWCGBasicPlayerVariableObj _obj, WCGPlayerVariableVarInfo _variableInfo)
    {
        WCGPlayerVariableCard obj = _obj as WCGPlayerVariableCard;
        // This counts cards through WCGCardInfoMgr, filtered by quality, actor type, level range
        // and race. The _playerInfo argument is not used.
        return WCGSingleton<WCGCardInfoMgr>.instance.getQualityCardCount(obj.quality, obj.actorType, obj.Rangelevel, obj.raceId);
    }

    #endregion //--- end of functions
}
/// <summary>
/// 指定Buff层数
/// </summary>
public class PlayerVariableDealerBufL : PlayerVariableDealer
{
    #region properties

    public override EWCGPlayerVariableType VariableType
    {
        get { return EWCGPlayerVariableType.BUF_L; }
    }
    #endregion //--- end of properties

    #region functions

    public override long PlayerVariableValue(WCGPlayerInfo _playerInfo, _AWCGBasicPlayerVariableObj _obj, WCGPlayerVariableVarInfo _variableInfo)
    {
        WCGPlayerVariableBufL tmpObj = _obj as WCGPlayerVariableBufL;
        // A buff the player does not hold counts as 0 layers.
        WCGPlayerBuffInfo buffInfo = WCGSingleton<WCGPlayerBuffMgr>.instance.getPlayerBuff(tmpObj.bufId);
        if (buffInfo == null)
        {
            return 0;
        }
        return buffInfo.BuffLayer;
    }

    #endregion //--- end of functions
}
/// <summary>
/// 指定Buff剩余时间.
/// </summary>
public class PlayerVariableDealerBufT : PlayerVariableDealer
{
    #region properties

    public override EWCGPlayerVariableType VariableType
    {
        get { return EWCGPlayerVariableType.BUF_T; }
    }
    #endregion //--- end of properties

    #region functions

    public override long PlayerVariableValue(WCGPlayerInfo _playerInfo, _AWCGBasicPlayerVariableObj _obj, WCGPlayerVariableVarInfo _variableInfo)
    {
        WCGPlayerVariableBufT tmpObj = _obj as WCGPlayerVariableBufT;
        WCGPlayerBuffInfo buffInfo = WCGSingleton<WCGPlayerBuffMgr>.instance.getPlayerBuff(tmpObj.bufId);
        if (buffInfo == null)
        {
            return 0;
        }
        // A negative LeftTimeS also yields 0. Otherwise the remaining time is truncated toward
        // zero, so 12.7 becomes 12.
        if (buffInfo.LeftTimeS < 0.0f)
        {
            //永久Buff
            return 0;
        }
        return (long)buffInfo.curLeftTime;
    }

    #endregion //--- end of functions
}
/// <summary>
/// 物品数量.
/// </summary>
public class PlayerVariableDealerItemCount : PlayerVariableDealer
{
    #region properties

    public override EWCGPlayerVariableType VariableType
    {
        get { return EWCGPlayerVariableType.ITEM_COUNT; }
    }

    #endregion //--- end of properties

    #region functions

    public override long PlayerVariableValue(WCGPlayerInfo _playerInfo, _AWCGBasicPlayerVariableObj _obj, WCGPlayerVariableVarInfo _variableInfo)
    {
        WCGPlayerVariableItemCount tmpObj = _obj as WCGPlayerVariableItemCount;
        // The count comes from WCGCommon for the given item type and sub id. The player arguments
        // are not used.
        return WCGCommon.getItemCount(tmpObj.itemType, tmpObj.subId);
    }

    #endregion //--- end of functions
}/// <summary>
 /// 活动完成.
 /// </summary>
public class PlayerVariableDealerActStep : PlayerVariableDealer
{
    #region properties

    public override EWCGPlayerVariableType VariableType
    {
        get { return EWCGPlayerVariableType.ACT_STEP; }
    }

    #endregion //--- end of properties

    #region functions

    public override long PlayerVariableValue(WCGPlayerInfo _playerInfo, _AWCGBasicPlayerVariableObj _obj, WCGPlayerVariableVarInfo _variableInfo)
    {
        WCGPlayerVariableActStep tmpObj = _obj as WCGPlayerVariableActStep;
        // The activity id is cast to int for the lookup. A missing activity counts as 0; otherwise
        // the value is the activity's current step.
        WCGActivityInfo actInfo = WCGSingleton<WCGActivityMgr>.instance.getActivityInfo((int)tmpObj.actId);
        if (actInfo == null)
        {
            return 0;
        }
        return actInfo.curStepInfo.step;
    }

    #endregion //--- end of functions
}
#endregion //--------- end of 实现具体的每一个运算器
