/*
 * Reads tutorial condition text into a tree and reports whether the tree holds anything.
 * readConditionGroupList picks a default log header and has WCGConditionGroupStrReader parse the
 * text into nodes. _make then builds groups depth first, copying each node's negation flag. Leaves
 * are read by WCGTutorialConditionObj.readCondition, while join nodes keep their join and recurse
 * into each child.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A tree of 教程条件s: a leaf holds one condition in conditionObj, a join node (EWCGTutorialConditionType.NONE)
/// holds childConditionList joined by judgeType. trueEnable false negates the node. Text format:
/// see WCGConditionGroupStrReader.
/// </summary>
[Serializable]
public class WCGTutorialConditionGroupObj
{
	public WCGTutorialConditionObj conditionObj;
	public List<WCGTutorialConditionGroupObj> childConditionList;
	public EWCGJudgeChar judgeType;
	public bool trueEnable;

	public WCGTutorialConditionGroupObj()
	{
		conditionObj = null;
		childConditionList = new List<WCGTutorialConditionGroupObj>();
		judgeType = EWCGJudgeChar.NONE;
		trueEnable = true;
	}

	public bool hasCondition()
	{
		// Joins carry NONE here, so this one check sends them to the child count. A join whose
		// children all failed to read reports false.
		if (null != conditionObj && EWCGTutorialConditionType.NONE != conditionObj.conditionType)
		{
			return true;
		}
		return null != childConditionList && childConditionList.Count > 0;
	}

	/// <summary>
	/// Null for empty or unreadable text.
	/// </summary>
	public static WCGTutorialConditionGroupObj readConditionGroupList(string _str, string _errHeader = null)
	{
		if (null == _errHeader)
		{
			_errHeader = "教程条件配置错误:";
		}
		return _make(WCGConditionGroupStrReader.read(_str, _errHeader), _errHeader);
	}

	private static WCGTutorialConditionGroupObj _make(WCGConditionGroupStrReader.Node _node, string _errHeader)
	{
		if (null == _node)
		{
			return null;
		}

		WCGTutorialConditionGroupObj group = new WCGTutorialConditionGroupObj();
		group.trueEnable = _node.trueEnable;
		if (null != _node.leaf)
		{
			group.conditionObj = WCGTutorialConditionObj.readCondition(_node.leaf, _errHeader);
			if (null == group.conditionObj)
			{
				// An unreadable leaf is dropped from its parent, and if it is the root it makes
				// the whole read null.
				return null;
			}
			return group;
		}

		group.conditionObj = new WCGTutorialConditionObj();
		// NONE doubles as the join marker, the same value hasCondition treats as no condition of
		// its own.
		group.conditionObj.conditionType = EWCGTutorialConditionType.NONE;
		group.judgeType = _node.judgeType;
		for (int i = 0; i < _node.childList.Count; i++)
		{
			WCGTutorialConditionGroupObj child = _make(_node.childList[i], _errHeader);
			// Only children that read are kept, so a join over A and an unreadable B holds just A.
			if (null != child)
			{
				group.childConditionList.Add(child);
			}
		}
		return group;
	}
}
