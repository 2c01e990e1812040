/*
 * A variable-range condition in which the value and both bounds are variable groups rather than
 * numbers. readCond splits the string into at least three fields and passes each, in the order
 * value, min, max, to WCGPlayerVariableGroupObj.readVariableGroup. Getters expose the three
 * results. Fewer than three fields, or any exception, logs the raw string and returns null.
 */
using System;
using UnityEngine;

public class WCGTutorialConditionPlayerVariableRngSenior : _AWCGBasicTutorialCondition
{
  private WCGPlayerVariableGroupObj _m_variableObj;
  private WCGPlayerVariableGroupObj _m_sValueVariableMin;
  private WCGPlayerVariableGroupObj _m_sValueVariableMax;

  public WCGPlayerVariableGroupObj variableObj
  {
    get
    {
      return this._m_variableObj;
    }
  }

  public WCGPlayerVariableGroupObj variableMin
  {
    get
    {
      return this._m_sValueVariableMin;
    }
  }

  public WCGPlayerVariableGroupObj variableMax
  {
    get
    {
      return this._m_sValueVariableMax;
    }
  }

  public override EWCGTutorialConditionType conditionType
  {
    get
    {
      return EWCGTutorialConditionType.VARIA_RNG_S;
    }
  }

  public static WCGTutorialConditionPlayerVariableRngSenior readCond(string _str)
  {
    WCGTutorialConditionPlayerVariableRngSenior variableRngSenior = new WCGTutorialConditionPlayerVariableRngSenior();
    string[] strArray = _str.Split(':');
    if (strArray.Length < 3)
    {
      Debug.LogError((object) ("条件配置错误 - VARIA_RNG example: enum:valueVariable:min:max Error Str: " + _str));
      return (WCGTutorialConditionPlayerVariableRngSenior) null;
    }
    try
    {
      // Each call gets its own literal, "v1 ", "v2 " or "v3 ", by position. Fields are read
      // strictly by index, so swapping min and max in the string swaps what the two getters
      // return.
      variableRngSenior._m_variableObj = WCGPlayerVariableGroupObj.readVariableGroup(strArray[0], "v1 ");
      variableRngSenior._m_sValueVariableMin = WCGPlayerVariableGroupObj.readVariableGroup(strArray[1], "v2 ");
      variableRngSenior._m_sValueVariableMax = WCGPlayerVariableGroupObj.readVariableGroup(strArray[2], "v3 ");
      return variableRngSenior;
    }
    catch (Exception ex)
    {
      Debug.LogError((object) ("条件配置错误 - VARIA_RNG   example: enum:valueVariable:min:max Error Str: " + _str));
    }
    return (WCGTutorialConditionPlayerVariableRngSenior) null;
  }
}
