/*
 * Builds a condition that compares a player variable against a fixed integer range. The first
 * field goes to WCGPlayerVariableGroupObj.readVariableGroup, and the next two become a
 * WCGIntRange. At least three fields are needed, and extras are ignored.
 */
using System;
using UnityEngine;

public class WCGTutorialConditionPlayerVariableRng : _AWCGBasicTutorialCondition
{
  private WCGPlayerVariableGroupObj _m_variableObj;
  private WCGIntRange _m_iRangeValue;

  public WCGPlayerVariableGroupObj variableObj
  {
    get
    {
      return this._m_variableObj;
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
      return EWCGTutorialConditionType.VARIA_RNG;
    }
  }

  public static WCGTutorialConditionPlayerVariableRng readCond(string _str)
  {
    WCGTutorialConditionPlayerVariableRng variableRng = new WCGTutorialConditionPlayerVariableRng();
    string[] strArray = _str.Split(':');
    if (strArray.Length < 3)
    {
      Debug.LogError((object) ("条件配置错误 - VARIA_RNG example: enum:variable_group:min:max Error Str: " + _str));
      return (WCGTutorialConditionPlayerVariableRng) null;
    }
    try
    {
      // The literal "varia_rng " is passed to readVariableGroup along with the field. Any
      // exception from that call or from building the range is caught here, logged with the raw
      // string and turned into null.
      variableRng._m_variableObj = WCGPlayerVariableGroupObj.readVariableGroup(strArray[0], "varia_rng ");
      variableRng._m_iRangeValue = new WCGIntRange(strArray[1], strArray[2]);
      return variableRng;
    }
    catch (Exception ex)
    {
      Debug.LogError((object) ("条件配置错误 - VARIA_RNG   example: enum:variable_group:min:max Error Str: " + _str));
    }
    return (WCGTutorialConditionPlayerVariableRng) null;
  }
}
