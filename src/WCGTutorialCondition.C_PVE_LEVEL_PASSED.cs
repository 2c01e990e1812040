/*
 * Holds one PVE level id, read as a long from the whole config string, under the
 * C_PVE_LEVEL_PASSED condition type. Null or empty input logs and returns null before any object
 * is built. Text that long.Parse cannot read is caught and logged, and also gives null.
 */
using System;
using UnityEngine;

public class WCGTutorialConditionPVELevelPassed : _AWCGBasicTutorialCondition
{
  private long _m_lLevelId;

  public long levelId
  {
    get
    {
      return this._m_lLevelId;
    }
  }

  public override EWCGTutorialConditionType conditionType
  {
    get
    {
      return EWCGTutorialConditionType.C_PVE_LEVEL_PASSED;
    }
  }

  public static WCGTutorialConditionPVELevelPassed readCond(string _str)
  {
    if (string.IsNullOrEmpty(_str))
    {
      Debug.LogError((object) ("条件配置错误 - C_PVE_LEVEL_PASSED example: enum:levelId Error Str: " + _str));
      return (WCGTutorialConditionPVELevelPassed) null;
    }
    WCGTutorialConditionPVELevelPassed levelPassed = new WCGTutorialConditionPVELevelPassed();
    try
    {
      levelPassed._m_lLevelId = long.Parse(_str);
      return levelPassed;
    }
    catch (Exception ex)
    {
      Debug.LogError((object) ("条件配置错误 - C_PVE_LEVEL_PASSED example: enum:levelId Error Str: " + _str));
    }
    return (WCGTutorialConditionPVELevelPassed) null;
  }
}
