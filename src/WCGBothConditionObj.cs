using System;
using UnityEngine;

/// <summary>
/// One 双方条件 of a condition group: its type and raw text, read into the typed condition on first
/// use. A group node that only joins its children carries the type EWCGBothConditionType.CONDITION.
/// </summary>
[Serializable]
public class WCGBothConditionObj
{
	public EWCGBothConditionType conditionType;
	public string infoStr;

	[NonSerialized]
	private bool _m_bInit;

	[NonSerialized]
	private _AWCGBasicBothCondition _m_cCondition;

	public WCGBothConditionObj()
	{
	}

	/// <summary>
	/// Read once; a failed read is logged once and stays null.
	/// </summary>
	public _AWCGBasicBothCondition condition
	{
		get
		{
			if (!_m_bInit)
			{
				_m_bInit = true;
				_m_cCondition = _AWCGBasicBothCondition.readCondition(conditionType, infoStr);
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
	public static WCGBothConditionObj readCondition(string _str, string _errHeader)
	{
		string typeStr;
		string info;
		WCGConditionGroupStrReader.splitCondition(_str, out typeStr, out info);

		EWCGBothConditionType type;
		if (!Enum.TryParse<EWCGBothConditionType>(typeStr, true, out type) || !Enum.IsDefined(typeof(EWCGBothConditionType), type))
		{
			Debug.LogError(_errHeader + " 条件类型错误: " + _str);
			return null;
		}

		WCGBothConditionObj obj = new WCGBothConditionObj();
		obj.conditionType = type;
		obj.infoStr = info;
		return obj;
	}
}
