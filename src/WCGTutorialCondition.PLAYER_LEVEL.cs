/*
 * Builds a player-level range condition from the first two colon-separated fields of the config
 * string, read as min and max.
 */
using System;
using UnityEngine;

public class WCGTutorialConditionPlayerLevel : _AWCGBasicTutorialCondition
{
  private WCGIntRange _m_iRangeLevel;

  public WCGIntRange RangeLevel
  {
    get
    {
      return this._m_iRangeLevel;
    }
  }

  public override EWCGTutorialConditionType conditionType
  {
    get
    {
      return EWCGTutorialConditionType.TUTORIAL_PLAYER_LEVEL;
    }
  }

  public static WCGTutorialConditionPlayerLevel readCond(string _str)
  {
    WCGTutorialConditionPlayerLevel conditionPlayerLevel = new WCGTutorialConditionPlayerLevel();
    string[] strArray = _str.Split(':');
    // At least two fields are required, and anything after the second is ignored, so "5:10:x"
    // gives the same range as "5:10". An exception while building the range is caught and the
    // result is null.
    if (strArray.Length < 2)
    {
      Debug.LogError((object) ("条件配置错误 - PLAYER_LEVEL example: enum:min:max Error Str: " + _str));
      return (WCGTutorialConditionPlayerLevel) null;
    }
    try
    {
      conditionPlayerLevel._m_iRangeLevel = new WCGIntRange(strArray[0], strArray[1]);
      return conditionPlayerLevel;
    }
    catch (Exception ex)
    {
      Debug.LogError((object) ("条件配置错误 - PLAYER_LEVEL   example: enum:min:max Error Str: " + _str));
    }
    return (WCGTutorialConditionPlayerLevel) null;
  }
}
