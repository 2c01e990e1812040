/*
 * Reads a single integer function id from a config string into a C_FUNC_ENABLE condition. Null or
 * empty input, and text that is not an integer, both log the raw string and return null.
 */
using System;
using UnityEngine;

public class WCGTutorialConditionFuncEnable : _AWCGBasicTutorialCondition
{
  private int _m_iFuncId;

  public int funcId
  {
    get
    {
      return this._m_iFuncId;
    }
  }

  public override EWCGTutorialConditionType conditionType
  {
    get
    {
      return EWCGTutorialConditionType.C_FUNC_ENABLE;
    }
  }

  public static WCGTutorialConditionFuncEnable readCond(string _str)
  {
    if (string.IsNullOrEmpty(_str))
    {
      Debug.LogError((object) ("条件配置错误 - C_FUNC_ENABLE example: enum:funcId Error Str: " + _str));
      return (WCGTutorialConditionFuncEnable) null;
    }
    WCGTutorialConditionFuncEnable funcEnable = new WCGTutorialConditionFuncEnable();
    try
    {
      // The whole string must be one int. "12:3", or a value above int.MaxValue, throws and is
      // caught.
      funcEnable._m_iFuncId = int.Parse(_str);
      return funcEnable;
    }
    catch (Exception ex)
    {
      Debug.LogError((object) ("条件配置错误 - C_FUNC_ENABLE example: enum:funcId Error Str: " + _str));
    }
    return (WCGTutorialConditionFuncEnable) null;
  }
}
