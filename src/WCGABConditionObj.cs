using System;
using UnityEngine;

/// <summary>
/// One AB条件 of a condition group: its type and raw text, read into the typed condition on first
/// use. A group node that only joins its children carries the type EWCGABConditionType.NONE.
/// </summary>
[Serializable]
public class WCGABConditionObj
{
	public EWCGABConditionType conditionType;
	public string infoStr;

	[NonSerialized]
	private bool _m_bInit;

	[NonSerialized]
	private _AWCGBasicABCondition _m_cCondition;

	public WCGABConditionObj()
	{
	}

	/// <summary>
	/// Read once; a failed read is logged once and stays null.
	/// </summary>
	public _AWCGBasicABCondition condition
	{
		get
		{
			if (!_m_bInit)
			{
				_m_bInit = true;
				_m_cCondition = _AWCGBasicABCondition.readCondition(conditionType, infoStr);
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
	public static WCGABConditionObj readCondition(string _str, string _errHeader)
	{
		string typeStr;
		string info;
		WCGConditionGroupStrReader.splitCondition(_str, out typeStr, out info);

		EWCGABConditionType type;
		if (!Enum.TryParse<EWCGABConditionType>(typeStr, true, out type) || !Enum.IsDefined(typeof(EWCGABConditionType), type))
		{
			Debug.LogError(_errHeader + " 条件类型错误: " + _str);
			return null;
		}

		WCGABConditionObj obj = new WCGABConditionObj();
		obj.conditionType = type;
		obj.infoStr = info;
		return obj;
	}
}
