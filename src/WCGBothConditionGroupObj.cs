/*
 * Builds a tree of condition group nodes from text: WCGConditionGroupStrReader parses it into
 * nodes, and _make walks them recursively. Each leaf is read through
 * WCGBothConditionObj.readCondition. Each join node gets a placeholder condition of type
 * CONDITION, its judge type and its built children.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A tree of 双方条件s: a leaf holds one condition in conditionObj, a join node (EWCGBothConditionType.CONDITION)
/// holds childConditionList joined by judgeType. trueEnable false negates the node. Text format:
/// see WCGConditionGroupStrReader.
/// </summary>
[Serializable]
public class WCGBothConditionGroupObj
{
	public WCGBothConditionObj conditionObj;
	public List<WCGBothConditionGroupObj> childConditionList;
	public EWCGJudgeChar judgeType;
	public bool trueEnable;

	public WCGBothConditionGroupObj()
	{
		conditionObj = null;
		childConditionList = new List<WCGBothConditionGroupObj>();
		judgeType = EWCGJudgeChar.NONE;
		trueEnable = true;
	}

	public bool hasCondition()
	{
		// A placeholder of type CONDITION or NONE is not a condition of its own, so such a node
		// counts only through its children.
		if (null != conditionObj && EWCGBothConditionType.CONDITION != conditionObj.conditionType && EWCGBothConditionType.NONE != conditionObj.conditionType)
		{
			return true;
		}
		return null != childConditionList && childConditionList.Count > 0;
	}

	/// <summary>
	/// Null for empty or unreadable text.
	/// </summary>
	public static WCGBothConditionGroupObj readConditionGroupList(string _str, string _errHeader = null)
	{
		if (null == _errHeader)
		{
			_errHeader = "双方条件配置错误:";
		}
		return _make(WCGConditionGroupStrReader.read(_str, _errHeader), _errHeader);
	}

	private static WCGBothConditionGroupObj _make(WCGConditionGroupStrReader.Node _node, string _errHeader)
	{
		if (null == _node)
		{
			return null;
		}

		WCGBothConditionGroupObj group = new WCGBothConditionGroupObj();
		group.trueEnable = _node.trueEnable;
		if (null != _node.leaf)
		{
			group.conditionObj = WCGBothConditionObj.readCondition(_node.leaf, _errHeader);
			if (null == group.conditionObj)
			{
				return null;
			}
			return group;
		}

		group.conditionObj = new WCGBothConditionObj();
		group.conditionObj.conditionType = EWCGBothConditionType.CONDITION;
		group.judgeType = _node.judgeType;
		for (int i = 0; i < _node.childList.Count; i++)
		{
			WCGBothConditionGroupObj child = _make(_node.childList[i], _errHeader);
			// A child that failed to read is left out, and only its branch is lost. A join whose
			// children all fail is still returned, empty, and hasCondition then answers false.
			if (null != child)
			{
				group.childConditionList.Add(child);
			}
		}
		return group;
	}
}
