using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A tree of AB条件s: a leaf holds one condition in conditionObj, a join node (EWCGABConditionType.NONE)
/// holds childConditionList joined by judgeType. trueEnable false negates the node. Text format:
/// see WCGConditionGroupStrReader.
/// </summary>
[Serializable]
public class WCGABConditionGroupObj
{
	public WCGABConditionObj conditionObj;
	public List<WCGABConditionGroupObj> childConditionList;
	public EWCGJudgeChar judgeType;
	public bool trueEnable;

	public static char _g_bracket_b = WCGConditionGroupStrReader._g_bracket_b;	//左括弧
	public static char _g_bracket_e = WCGConditionGroupStrReader._g_bracket_e;	//右括弧

	public WCGABConditionGroupObj()
	{
		conditionObj = null;
		childConditionList = new List<WCGABConditionGroupObj>();
		judgeType = EWCGJudgeChar.NONE;
		trueEnable = true;
	}

	public bool hasCondition()
	{
		// A leaf counts only when its condition type is not NONE. Join nodes hold a NONE
		// condition, so they count only through their children.
		if (null != conditionObj && EWCGABConditionType.NONE != conditionObj.conditionType)
		{
			return true;
		}
		return null != childConditionList && childConditionList.Count > 0;
	}

	/// <summary>
	/// Null for empty or unreadable text.
	/// </summary>
	public static WCGABConditionGroupObj readConditionGroupList(string _str, string _errHeader = null)
	{
		if (null == _errHeader)
		{
			// This default header prefixes every parse error message.
			_errHeader = "AB条件配置错误:";
		}
		return _make(WCGConditionGroupStrReader.read(_str, _errHeader), _errHeader);
	}

	private static WCGABConditionGroupObj _make(WCGConditionGroupStrReader.Node _node, string _errHeader)
	{
		if (null == _node)
		{
			return null;
		}

		WCGABConditionGroupObj group = new WCGABConditionGroupObj();
		group.trueEnable = _node.trueEnable;
		if (null != _node.leaf)
		{
			group.conditionObj = WCGABConditionObj.readCondition(_node.leaf, _errHeader);
			if (null == group.conditionObj)
			{
				// A leaf that fails to parse drops its whole node, and the caller sees null.
				return null;
			}
			return group;
		}

		// Join nodes carry a NONE-typed condition object rather than null, so a built node never
		// has a null conditionObj.
		group.conditionObj = new WCGABConditionObj();
		group.conditionObj.conditionType = EWCGABConditionType.NONE;
		group.judgeType = _node.judgeType;
		for (int i = 0; i < _node.childList.Count; i++)
		{
			WCGABConditionGroupObj child = _make(_node.childList[i], _errHeader);
			// A child that fails is skipped, not fatal. A join whose children all fail is still
			// kept, and hasCondition returns false for it.
			if (null != child)
			{
				group.childConditionList.Add(child);
			}
		}
		return group;
	}
}
