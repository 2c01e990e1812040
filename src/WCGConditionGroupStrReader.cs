using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reads the text of a condition group, shared by the single, both, team, AB and tutorial
/// condition groups. Grammar:
///     group := and ('|' and)*          '|' is OR
///     and   := unary ('&amp;' unary)*     '&amp;' is AND, it binds tighter than '|'
///     unary := '!' unary | '(' group ')' | condition
/// A condition is "TYPE:info" (e.g. "v_rng:hp:-1:500"); its own text may hold brackets, which are
/// kept whole, so a nested group or formula inside a condition is written in brackets:
/// "team_s_r:1:-1:(rng:300:enemy&amp;v_rng:hp:-1:500)".
/// </summary>
public static class WCGConditionGroupStrReader
{
	public const char _g_bracket_b = '(';	//左括弧
	public const char _g_bracket_e = ')';	//右括弧
	public const char _g_and = '&';
	public const char _g_or = '|';
	public const char _g_not = '!';

	/// <summary>
	/// One node of the read tree: either a condition text (leaf) or children joined by judgeType.
	/// </summary>
	public class Node
	{
		public string leaf;
		public List<Node> childList = new List<Node>();
		public EWCGJudgeChar judgeType = EWCGJudgeChar.NONE;
		public bool trueEnable = true;
	}

	/// <summary>
	/// Null for empty text or text whose brackets do not match (logged with _errHeader).
	/// </summary>
	public static Node read(string _str, string _errHeader)
	{
		if (string.IsNullOrEmpty(_str) || string.IsNullOrEmpty(_str.Trim()))
		{
			return null;
		}

		if (!_bracketMatch(_str))
		{
			Debug.LogError(_errHeader + " 条件括号不匹配: " + _str);
			return null;
		}

		return _readGroup(_str.Trim(), 1, _errHeader);
	}

	/// <summary>
	/// Splits "TYPE:info" at the first ':'; a text with no ':' is all type and no info.
	/// </summary>
	public static void splitCondition(string _str, out string _typeStr, out string _infoStr)
	{
		int idx = _str.IndexOf(':');
		if (idx < 0)
		{
			_typeStr = _str.Trim();
			_infoStr = string.Empty;
			return;
		}

		_typeStr = _str.Substring(0, idx).Trim();
		_infoStr = _str.Substring(idx + 1);
	}

	private static Node _readGroup(string _str, int _depth, string _err)
	{
		// Only warns; reading goes on at any depth.
		if (_depth > 5)
		{
			Debug.LogError(_err + " Notice!!! condition depth more than 5!!! conditionStr: " + _str + " depth: " + _depth);
		}

		List<string> orList = _splitTop(_str, _g_or);
		if (orList.Count > 1)
		{
			return _makeJoin(orList, EWCGJudgeChar.OR, _depth, _err);
		}

		List<string> andList = _splitTop(_str, _g_and);
		if (andList.Count > 1)
		{
			return _makeJoin(andList, EWCGJudgeChar.AND, _depth, _err);
		}

		if (_str.Length > 0 && _str[0] == _g_not)
		{
			Node node = _readGroup(_str.Substring(1).Trim(), _depth, _err);
			if (null != node)
			{
				node.trueEnable = !node.trueEnable;
			}
			return node;
		}

		if (_isWrapped(_str))
		{
			return _readGroup(_str.Substring(1, _str.Length - 2).Trim(), _depth + 1, _err);
		}

		if (_str.Length <= 0)
		{
			return null;
		}

		Node leafNode = new Node();
		leafNode.leaf = _str;
		return leafNode;
	}

	private static Node _makeJoin(List<string> _partList, EWCGJudgeChar _judgeType, int _depth, string _err)
	{
		Node node = new Node();
		node.judgeType = _judgeType;
		for (int i = 0; i < _partList.Count; i++)
		{
			Node child = _readGroup(_partList[i].Trim(), _depth, _err);
			if (null == child)
			{
				Debug.LogError(_err + " 条件为空: " + string.Join(_judgeType == EWCGJudgeChar.OR ? "|" : "&", _partList.ToArray()));
				continue;
			}
			node.childList.Add(child);
		}
		return node;
	}

	// Splits at _sep outside of brackets.
	private static List<string> _splitTop(string _str, char _sep)
	{
		List<string> ret = new List<string>();
		int depth = 0;
		int start = 0;
		for (int i = 0; i < _str.Length; i++)
		{
			char c = _str[i];
			if (c == _g_bracket_b)
			{
				depth++;
			}
			else if (c == _g_bracket_e)
			{
				depth--;
			}
			else if (c == _sep && depth == 0)
			{
				ret.Add(_str.Substring(start, i - start));
				start = i + 1;
			}
		}
		ret.Add(_str.Substring(start));
		return ret;
	}

	// True when the first '(' closes at the very end: "(a&b)" but not "(a)&(b)".
	private static bool _isWrapped(string _str)
	{
		if (_str.Length < 2 || _str[0] != _g_bracket_b || _str[_str.Length - 1] != _g_bracket_e)
		{
			return false;
		}

		int depth = 0;
		for (int i = 0; i < _str.Length; i++)
		{
			if (_str[i] == _g_bracket_b)
			{
				depth++;
			}
			else if (_str[i] == _g_bracket_e)
			{
				depth--;
				if (depth == 0)
				{
					return i == _str.Length - 1;
				}
			}
		}
		return false;
	}

	private static bool _bracketMatch(string _str)
	{
		int depth = 0;
		for (int i = 0; i < _str.Length; i++)
		{
			if (_str[i] == _g_bracket_b)
			{
				depth++;
			}
			else if (_str[i] == _g_bracket_e)
			{
				depth--;
				if (depth < 0)
				{
					return false;
				}
			}
		}
		return depth == 0;
	}
}
