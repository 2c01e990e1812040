using System;
using UnityEngine;

/// <summary>
/// One 教程条件 of a condition group: its type and raw text, read into the typed condition on first
/// use. A group node that only joins its children carries the type EWCGTutorialConditionType.NONE.
/// </summary>
[Serializable]
public class WCGTutorialConditionObj
{
	public EWCGTutorialConditionType conditionType;
	public string infoStr;

	[NonSerialized]
	private bool _m_bInit;

	[NonSerialized]
	private _AWCGBasicTutorialCondition _m_cCondition;

	public WCGTutorialConditionObj()
	{
	}

	/// <summary>
	/// Read once; a failed read is logged once and stays null.
	/// </summary>
	public _AWCGBasicTutorialCondition condition
	{
		get
		{
			if (!_m_bInit)
			{
				_m_bInit = true;
				_m_cCondition = _AWCGBasicTutorialCondition.readCondition(conditionType, infoStr);
				if (null == _m_cCondition)
				{
					Debug.LogError("条件数据读取失败:" + conditionType + ":" + infoStr);
				}
			}
			return _m_cCondition;
		}
	}

	/// <summary>
	/// "TYPE:info", the type matched ignoring case. An unknown type is logged with _errHeader and
	/// gives null.
	/// </summary>
	public static WCGTutorialConditionObj readCondition(string _str, string _errHeader)
	{
		string typeStr;
		string info;
		WCGConditionGroupStrReader.splitCondition(_str, out typeStr, out info);

		EWCGTutorialConditionType type;
		if (!Enum.TryParse<EWCGTutorialConditionType>(typeStr, true, out type) || !Enum.IsDefined(typeof(EWCGTutorialConditionType), type))
		{
			Debug.LogError(_errHeader + " 条件类型错误: " + _str);
			return null;
		}

		WCGTutorialConditionObj obj = new WCGTutorialConditionObj();
		obj.conditionType = type;
		obj.infoStr = info;
		return obj;
	}
}
