/*
 * Reads team condition text into a tree and reports whether the tree holds anything.
 * readConditionGroupList picks a default log header and has WCGConditionGroupStrReader parse the
 * text into nodes. _make then builds the groups depth first, copying each node's negation flag.
 * Leaves are read by WCGTeamConditionObj.readCondition, while join nodes keep their join and
 * recurse into each child.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A tree of 队伍条件s: a leaf holds one condition in conditionObj, a join node (EWCGTeamConditionType.COND_GROUP)
/// holds childConditionList joined by judgeType. trueEnable false negates the node. Text format:
/// see WCGConditionGroupStrReader.
/// </summary>
[Serializable]
public class WCGTeamConditionGroupObj
{
	public WCGTeamConditionObj conditionObj;
	public List<WCGTeamConditionGroupObj> childConditionList;
	public EWCGJudgeChar judgeType;
	public bool trueEnable;

	public WCGTeamConditionGroupObj()
	{
		conditionObj = null;
		childConditionList = new List<WCGTeamConditionGroupObj>();
		judgeType = EWCGJudgeChar.NONE;
		trueEnable = true;
	}

	public bool hasCondition()
	{
		// Only a leaf with a real type counts. A COND_GROUP join is judged by its child count, so
		// a join left with no readable children reports false.
		if (null != conditionObj && EWCGTeamConditionType.COND_GROUP != conditionObj.conditionType && EWCGTeamConditionType.NONE != conditionObj.conditionType)
		{
			return true;
		}
		return null != childConditionList && childConditionList.Count > 0;
	}

	/// <summary>
	/// Null for empty or unreadable text.
	/// </summary>
	public static WCGTeamConditionGroupObj readConditionGroupList(string _str, string _errHeader = null)
	{
		if (null == _errHeader)
		{
			_errHeader = "队伍条件配置错误:";
		}
		return _make(WCGConditionGroupStrReader.read(_str, _errHeader), _errHeader);
	}

	private static WCGTeamConditionGroupObj _make(WCGConditionGroupStrReader.Node _node, string _errHeader)
	{
		if (null == _node)
		{
			return null;
		}

		WCGTeamConditionGroupObj group = new WCGTeamConditionGroupObj();
		group.trueEnable = _node.trueEnable;
		if (null != _node.leaf)
		{
			group.conditionObj = WCGTeamConditionObj.readCondition(_node.leaf, _errHeader);
			if (null == group.conditionObj)
			{
				// A leaf that fails to read is dropped by its parent, and if it is the root the
				// whole result is null.
				return null;
			}
			return group;
		}

		group.conditionObj = new WCGTeamConditionObj();
		// COND_GROUP marks a join, which is the value hasCondition skips.
		group.conditionObj.conditionType = EWCGTeamConditionType.COND_GROUP;
		group.judgeType = _node.judgeType;
		for (int i = 0; i < _node.childList.Count; i++)
		{
			WCGTeamConditionGroupObj child = _make(_node.childList[i], _errHeader);
			// Failed children are left out, and the readable ones keep their order.
			if (null != child)
			{
				group.childConditionList.Add(child);
			}
		}
		return group;
	}
}
