/*
 * Reads condition text into a tree and reports whether the tree holds anything.
 * readConditionGroupList picks a default log header and has WCGConditionGroupStrReader parse the
 * text into nodes. _make then turns those nodes into groups depth first, copying each node's
 * negation flag. Leaves are read by WCGSingleConditionObj.readCondition, while join nodes keep
 * their join and recurse into each child.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A tree of 单体条件s: a leaf holds one condition in conditionObj, a join node (EWCGSingleConditionType.GROUP_NONE)
/// holds childConditionList joined by judgeType. trueEnable false negates the node. Text format:
/// see WCGConditionGroupStrReader.
/// </summary>
[Serializable]
public class WCGSingleConditionGroupObj
{
	public WCGSingleConditionObj conditionObj;
	public List<WCGSingleConditionGroupObj> childConditionList;
	public EWCGJudgeChar judgeType;
	public bool trueEnable;

	public WCGSingleConditionGroupObj()
	{
		conditionObj = null;
		childConditionList = new List<WCGSingleConditionGroupObj>();
		judgeType = EWCGJudgeChar.NONE;
		trueEnable = true;
	}

	public bool hasCondition()
	{
		// A leaf counts only when it has a real type. A join (GROUP_NONE) falls through to its
		// children, so a join whose children all failed to read reports false.
		if (null != conditionObj && EWCGSingleConditionType.GROUP_NONE != conditionObj.conditionType && EWCGSingleConditionType.NONE != conditionObj.conditionType)
		{
			return true;
		}
		return null != childConditionList && childConditionList.Count > 0;
	}

	/// <summary>
	/// Null for empty or unreadable text.
	/// </summary>
	public static WCGSingleConditionGroupObj readConditionGroupList(string _str, string _errHeader = null)
	{
		if (null == _errHeader)
		{
			_errHeader = "单体条件配置错误:";
		}
		return _make(WCGConditionGroupStrReader.read(_str, _errHeader), _errHeader);
	}

	private static WCGSingleConditionGroupObj _make(WCGConditionGroupStrReader.Node _node, string _errHeader)
	{
		if (null == _node)
		{
			return null;
		}

		WCGSingleConditionGroupObj group = new WCGSingleConditionGroupObj();
		group.trueEnable = _node.trueEnable;
		if (null != _node.leaf)
		{
			group.conditionObj = WCGSingleConditionObj.readCondition(_node.leaf, _errHeader);
			if (null == group.conditionObj)
			{
				// An unreadable leaf gives null. Its parent then drops it, and if it is the root
				// the whole read is null.
				return null;
			}
			return group;
		}

		group.conditionObj = new WCGSingleConditionObj();
		// Joins still get a conditionObj, typed GROUP_NONE, so that hasCondition can tell them
		// from leaves.
		group.conditionObj.conditionType = EWCGSingleConditionType.GROUP_NONE;
		group.judgeType = _node.judgeType;
		for (int i = 0; i < _node.childList.Count; i++)
		{
			WCGSingleConditionGroupObj child = _make(_node.childList[i], _errHeader);
			// Children that failed are skipped, so a join over A and an unreadable B keeps only A,
			// in its place.
			if (null != child)
			{
				group.childConditionList.Add(child);
			}
		}
		return group;
	}
}
