/*
 * Parses a condition on one player parameter. The first field names an EWCGPlayerParam and the
 * next two become a min/max WCGIntRange. Three fields are required; with fewer, or with a field
 * that fails to parse, it logs the raw string and returns null.
 */
using System;
using UnityEngine;

public class WCGTutorialConditionPlayerParam : _AWCGBasicTutorialCondition
{
  private EWCGPlayerParam _m_eParamType;
  private WCGIntRange _m_iRangeValue;

  public EWCGPlayerParam ParamType
  {
    get
    {
      return this._m_eParamType;
    }
  }

  public WCGIntRange RangeValue
  {
    get
    {
      return this._m_iRangeValue;
    }
  }

  public override EWCGTutorialConditionType conditionType
  {
    get
    {
      return EWCGTutorialConditionType.PLAYER_PARAM;
    }
  }

  public static WCGTutorialConditionPlayerParam readCond(string _str)
  {
    WCGTutorialConditionPlayerParam conditionPlayerParam = new WCGTutorialConditionPlayerParam();
    string[] strArray = _str.Split(':');
    if (strArray.Length < 3)
    {
      Debug.LogError((object) ("条件配置错误 - PLAYER_PARAM example: enum:EWCGPlayerParam:min:max Error Str: " + _str));
      return (WCGTutorialConditionPlayerParam) null;
    }
    try
    {
      // The parameter name is matched without regard to case. For "X:1:99", the type is the member
      // named X and the range is built from "1" and "99".
      conditionPlayerParam._m_eParamType = (EWCGPlayerParam) System.Enum.Parse(typeof (EWCGPlayerParam), strArray[0], true);
      conditionPlayerParam._m_iRangeValue = new WCGIntRange(strArray[1], strArray[2]);
      return conditionPlayerParam;
    }
    catch (Exception ex)
    {
      Debug.LogError((object) ("条件配置错误 - PLAYER_PARAM   example: enum:EWCGPlayerParam:min:max Error Str: " + _str));
    }
    return (WCGTutorialConditionPlayerParam) null;
  }
}
