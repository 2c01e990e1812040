/*
 * Converts one configured variable descriptor into a long for a battle team, with one dealer class
 * per EWCGTeamVariableType. The deal singleton stores each dealer under its VariableType and calls
 * VariableValue with the team, the descriptor and the timeline. Some dealers read a fixed value or
 * a random draw. Others read the given team, a team or camp found through the team's BattleMgr, or
 * aggregate over the team's camp or over every team in the running stage battle. The aggregating
 * dealers count only teams that are non-null, not shared, and have a Player.
 */
using UnityEngine;
using System;
using GarvaFen;

#region 基类
/// <summary>
/// VariableType is the table index a dealer is stored under, so each concrete dealer must return a
/// distinct type. VariableValue receives the descriptor already chosen for that type.
/// </summary>
public abstract class _TeamVariableDealer {
	protected _TeamVariableDealer() { }

	public abstract EWCGTeamVariableType VariableType { get; }

	public abstract long VariableValue(WCGBattleTeam _team, _AWCGBasicTeamVariableObj _obj, long _timeline);
}
#endregion

#region 处理逻辑
/// <summary>
/// 具体数值
/// </summary>
public class _TeamNumVariableDealer : _TeamVariableDealer {
	public _TeamNumVariableDealer() {}

	public override EWCGTeamVariableType VariableType {
		get { return EWCGTeamVariableType.NUM; }
	}

	public override long VariableValue(WCGBattleTeam _team, _AWCGBasicTeamVariableObj _obj, long _timeline) {
        // The descriptor must be a WCGTeamVariableNum. This direct cast throws
        // InvalidCastException for any other class, while the other dealers use as casts that
        // leave null.
        return ((WCGTeamVariableNum)_obj).Value;
	}
}

/// <summary>
/// 随机值
/// </summary>
public class _TeamRndVariableDealer : _TeamVariableDealer {
	public _TeamRndVariableDealer() {}
	public override EWCGTeamVariableType VariableType {
		get { return EWCGTeamVariableType.RND; }
	}

	public override long VariableValue(WCGBattleTeam _team, _AWCGBasicTeamVariableObj _obj, long _timeline) {
		// This is the only dealer here that uses _timeline, which is passed through to the battle
		// manager's Random together with the configured maxValue.
		return _team.BattleMgr.Random(((WCGTeamVariableRnd)_obj).maxValue, _timeline);
	}
}
/// <summary>
/// 自身阵容属性
/// </summary>
public class _TeamProVariableDealer : _TeamVariableDealer {
	public _TeamProVariableDealer() {}
	public override EWCGTeamVariableType VariableType {
		get { return EWCGTeamVariableType.TEAM_PRO; }
	}

	public override long VariableValue(WCGBattleTeam _team, _AWCGBasicTeamVariableObj _obj, long _timeline) {
		WCGTeamVariableTeamPro _teamPro = _obj as WCGTeamVariableTeamPro;
		// Reads a property of the evaluating team itself. _TeamValueVariableDealer below reads
		// GetValue instead of GetProperty.
		return _team.GetProperty(_teamPro.PropertyType);
	}
}

public class _CampPropertyVariableDealer : _TeamVariableDealer
{
    public _CampPropertyVariableDealer() { }
    public override EWCGTeamVariableType VariableType
    {
        get { return EWCGTeamVariableType.CAMP_PRO; }
    }

    public override long VariableValue(WCGBattleTeam _team, _AWCGBasicTeamVariableObj _obj, long _timeline)
    {
        WCGTeamVariableCampValue _varObj = _obj as WCGTeamVariableCampValue;
        // A numeric camp id (no target, NONE) reads the configured camp and gives 0 if it is not found; any other target
        // reads the team's own camp with no null check.
        if (_varObj.TargetType == EWCGEffectTargetType.NONE)
        {
            WCGBattleCampInfo _campInfo = _team.BattleMgr.getCampById(_varObj.CampID);

            if (_campInfo != null)
            {
                return _campInfo.GetProperty(_varObj.ValueType);
            }
            return 0;
        }
        else
        {
            return _team.campInfo.GetProperty(_varObj.ValueType);
        }
    }
}

/// <summary>
/// 自身阵容数值
/// </summary>
public class _TeamValueVariableDealer : _TeamVariableDealer {
	public _TeamValueVariableDealer() {}
	public override EWCGTeamVariableType VariableType {
        get { return EWCGTeamVariableType.TEAM_VALUE; }
	}

	public override long VariableValue(WCGBattleTeam _team, _AWCGBasicTeamVariableObj _obj, long _timeline) {
		WCGTeamVariableTeamValue _teamValue = _obj as WCGTeamVariableTeamValue;
		return _team.GetValue(_teamValue.ValueType);
	}
}


/// <summary>
/// 指定阵营玩家属性
/// </summary>
public class _SpecialGroupPropertyVariableDealer : _TeamVariableDealer {
    public _SpecialGroupPropertyVariableDealer() { }
    public override EWCGTeamVariableType VariableType {
        get { return EWCGTeamVariableType.SPE_GROUP_PRO; }
    }

    public override long VariableValue(WCGBattleTeam _team, _AWCGBasicTeamVariableObj _obj, long _timeline) {
        WCGTeamVariableSpecialGroupPro _teamPro = _obj as WCGTeamVariableSpecialGroupPro;

        // The target team is looked up by the configured groupId rather than taken from _team. An
        // unknown id yields 0 instead of throwing.
        WCGBattleTeam _target = _team.BattleMgr.GetTeam(_teamPro.groupId);
        if (_target == null) {
            return 0;
        }

        return _target.GetProperty(_teamPro.propertyType);
    }
}

/// <summary>
/// 指定阵营玩家属性值
/// </summary>
public class _SpecialGroupValueVariableDealer : _TeamVariableDealer {
    public _SpecialGroupValueVariableDealer() { }
    public override EWCGTeamVariableType VariableType {
        get { return EWCGTeamVariableType.SPE_GROUP_VALUE; }
    }

    public override long VariableValue(WCGBattleTeam _team, _AWCGBasicTeamVariableObj _obj, long _timeline) {
        WCGTeamVariableSpecialGroupValue _teamValue = _obj as WCGTeamVariableSpecialGroupValue;

        WCGBattleTeam _target = _team.BattleMgr.GetTeam(_teamValue.groupId);
        if (_target == null) {
            return 0;
        }

        return _target.GetValue(_teamValue.valueType);
    }
}

/// <summary>
/// 指定阵营玩家资源数值
/// </summary>
public class _SpecialGroupResourceVariableDealer : _TeamVariableDealer {
    public _SpecialGroupResourceVariableDealer() { }
    public override EWCGTeamVariableType VariableType {
        get { return EWCGTeamVariableType.SPE_GROUP_RES; }
    }

    public override long VariableValue(WCGBattleTeam _team, _AWCGBasicTeamVariableObj _obj, long _timeline) {
        // The descriptor class here is WCGTeamVariableTeamRes. The value comes from the target
        // team's ResourceMgr, not from its properties or values.
        WCGTeamVariableTeamRes _teamRes = _obj as WCGTeamVariableTeamRes;

        WCGBattleTeam _target = _team.BattleMgr.GetTeam(_teamRes.groupId);
        if (_target == null) {
            return 0;
        }

        return _target.ResourceMgr.GetValue(_teamRes.valueType);
    }
}
/// <summary>
/// 指定阵营资源数值
/// </summary>
public class _SpecialCampResourceVariableDealer : _TeamVariableDealer
{
    public _SpecialCampResourceVariableDealer() { }
    public override EWCGTeamVariableType VariableType
    {
        get { return EWCGTeamVariableType.CAMP_RES; }
    }

    public override long VariableValue(WCGBattleTeam _team, _AWCGBasicTeamVariableObj _obj, long _timeline)
    {
        WCGTeamVariableCampRes _teamRes = _obj as WCGTeamVariableCampRes;

        // The camp is located by the configured campId and its ResourceMgr is read. A camp that is
        // not found yields 0.
        WCGBattleCampInfo _camp = _team.BattleMgr.getCampById(_teamRes.campId);
        if (_camp == null)
        {
            return 0;
        }

        return _camp.ResourceMgr.GetValue(_teamRes.valueType);
    }
}

/// <summary>
/// 计算全队数值
/// </summary>
public class _AllTeamValueVariableDealer : _TeamVariableDealer
{
    public _AllTeamValueVariableDealer() { }
    public override EWCGTeamVariableType VariableType
    {
        get { return EWCGTeamVariableType.ALL_TEAM_VALUE; }
    }

    public override long VariableValue(WCGBattleTeam _team, _AWCGBasicTeamVariableObj _obj, long _timeline)
    {
        WCGTeamVariableAllTeamValue _teamValue = _obj as WCGTeamVariableAllTeamValue;

        // Aggregates only over the evaluating team's own camp, and a team without a camp gives 0.
        WCGBattleCampInfo _campInfo = _team.campInfo;
        if (_campInfo == null)
        {
            return 0;
        }

        long _totalValue = 0;

        for (int _i = 0; _i < _campInfo.teamCount; _i++)
        {
            WCGBattleTeam _iTeam = _campInfo.getTeamWithIndex(_i);
            // Null teams, shared teams and teams with no Player are skipped, so they add nothing
            // to the total.
            if (_iTeam == null || _iTeam.IsShareTeam || _iTeam.Player == null)
            {
                continue;
            }

            // For example, three eligible teams with values 4, 0 and 6 sum to 10.
            _totalValue += _iTeam.GetValue(_teamValue.ValueType);
        }

        return _totalValue;
    }
}

public class _AvgTeamValueVariableDealer : _TeamVariableDealer
{
    public _AvgTeamValueVariableDealer() { }
    public override EWCGTeamVariableType VariableType
    {
        get { return EWCGTeamVariableType.AVG_TEAM_VALUE; }
    }

    public override long VariableValue(WCGBattleTeam _team, _AWCGBasicTeamVariableObj _obj, long _timeline)
    {
        WCGTeamVariableAvgTeamValue _teamValue = _obj as WCGTeamVariableAvgTeamValue;

        WCGBattleCampInfo _campInfo = _team.campInfo;
        if (_campInfo == null)
        {
            return 0;
        }

        long _totalValue = 0;
        int _count = 0;

        for (int _i = 0; _i < _campInfo.teamCount; _i++)
        {
            WCGBattleTeam _iTeam = _campInfo.getTeamWithIndex(_i);
            if (_iTeam == null || _iTeam.IsShareTeam || _iTeam.Player == null)
            {
                continue;
            }

            _totalValue += _iTeam.GetValue(_teamValue.ValueType);
            _count++;
        }

        // Without eligible teams the result is 0, which also avoids dividing by zero.
        if (_count == 0)
        {
            return 0;
        }

        // The average is scaled by 10000 before integer division so the fraction survives. Totals
        // of 7 over 2 teams give 70000/2 = 35000, where plain division would give 3.
        return (10000 * _totalValue) / _count;
    }
}

public class _AvgCampValueVariableDealer : _TeamVariableDealer
{
    public _AvgCampValueVariableDealer() { }
    public override EWCGTeamVariableType VariableType
    {
        get { return EWCGTeamVariableType.AVG_CAMP_VALUE; }
    }

    public override long VariableValue(WCGBattleTeam _team, _AWCGBasicTeamVariableObj _obj, long _timeline)
    {
        WCGTeamVariableAvgCampValue _teamValue = _obj as WCGTeamVariableAvgCampValue;
        WCGBattleTeam _iTeam = null;

        long _totalValue = 0;
        int _count = 0;

        // Unlike the camp average above, this iterates every team in the current stage battle's
        // BattleMgr and never reads _team, so all camps are pooled.
        for (int _i = 0; _i < _AWCGGStageBattle.instance.BattleMgr.Count; _i++)
        {
             _iTeam= _AWCGGStageBattle.instance.BattleMgr[_i];
            if (_iTeam == null || _iTeam.IsShareTeam || _iTeam.Player == null)
            {
                continue;
            }

            _totalValue += _iTeam.GetValue(_teamValue.ValueType);
            _count++;
        }

        if (_count == 0)
        {
            return 0;
        }

        // The scaling matches _AvgTeamValueVariableDealer. Values 3, 4 and 5 over 3 teams give
        // 120000/3 = 40000.
        return (10000 * _totalValue) / _count;
    }
}

public class _AllCampValueVariableDealer : _TeamVariableDealer
{
    public _AllCampValueVariableDealer() { }
    public override EWCGTeamVariableType VariableType
    {
        get { return EWCGTeamVariableType.ALL_CAMP_VALUE; }
    }

    public override long VariableValue(WCGBattleTeam _team, _AWCGBasicTeamVariableObj _obj, long _timeline)
    {
        WCGTeamVariableAllCampValue _teamValue = _obj as WCGTeamVariableAllCampValue;
        WCGBattleTeam _iTeam = null;
        long _totalValue = 0;

        // Sums the chosen value over all eligible teams in the stage battle, regardless of which
        // team asked.
        for (int _i = 0; _i < _AWCGGStageBattle.instance.BattleMgr.Count; _i++)
        {
            _iTeam = _AWCGGStageBattle.instance.BattleMgr[_i];
            if (_iTeam == null || _iTeam.IsShareTeam || _iTeam.Player == null)
            {
                continue;
            }

            _totalValue += _iTeam.GetValue(_teamValue.ValueType);
        }
        return _totalValue;
    }
}

public class _AllCampTeamNumVariableDealer : _TeamVariableDealer
{
    public _AllCampTeamNumVariableDealer() { }
    public override EWCGTeamVariableType VariableType
    {
        get { return EWCGTeamVariableType.ALL_TEAM_NUM; }
    }

    /// <summary>
    /// Neither _team nor _obj is read. The result is the number of teams in the whole stage battle
    /// that pass the same null, shared and Player filter.
    /// </summary>
    public override long VariableValue(WCGBattleTeam _team, _AWCGBasicTeamVariableObj _obj, long _timeline)
    {
        WCGBattleTeam _iTeam = null;
        int _count = 0;

        for (int _i = 0; _i < _AWCGGStageBattle.instance.BattleMgr.Count; _i++)
        {
            // A battle with four teams, one of them shared, returns 3.
            _iTeam = _AWCGGStageBattle.instance.BattleMgr[_i];
            if (_iTeam == null || _iTeam.IsShareTeam || _iTeam.Player == null)
            {
                continue;
            }

            _count++;
        }

        return  _count;
    }
}

#endregion
