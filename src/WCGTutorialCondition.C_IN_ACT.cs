/*
 * Wraps one activity id, parsed as a long from the whole config string, in a C_IN_ACT condition.
 * Null or empty input is rejected before parsing. Any other failure is caught, logged with the raw
 * string and turned into null.
 */
using System;
using UnityEngine;

public class WCGTutorialConditionInActivity : _AWCGBasicTutorialCondition
{
  private long _m_lActivityId;

  public long activityId
  {
    get
    {
      return this._m_lActivityId;
    }
  }

  public override EWCGTutorialConditionType conditionType
  {
    get
    {
      return EWCGTutorialConditionType.C_IN_ACT;
    }
  }

  public static WCGTutorialConditionInActivity readCond(string _str)
  {
    if (string.IsNullOrEmpty(_str))
    {
      Debug.LogError((object) ("条件配置错误 - C_IN_ACT example: enum:activityid Error Str: " + _str));
      return (WCGTutorialConditionInActivity) null;
    }
    WCGTutorialConditionInActivity inActivity = new WCGTutorialConditionInActivity();
    try
    {
      // The string is not split here, so it must be the bare id.
      inActivity._m_lActivityId = long.Parse(_str);
      return inActivity;
    }
    catch (Exception ex)
    {
      Debug.LogError((object) ("条件配置错误 - C_IN_ACT example: enum:activityid Error Str: " + _str));
    }
    return (WCGTutorialConditionInActivity) null;
  }
}
