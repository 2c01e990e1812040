/*
 * Reads a single race id as a long from the config string and wraps it in a C_SELECT_RACE
 * condition. Null or empty input is rejected up front. Text that long.Parse cannot read is caught,
 * logged with the raw string and turned into null, so callers must check the result for null.
 */
using System;
using UnityEngine;

public class WCGTutorialConditionFirstTimesSelectRace : _AWCGBasicTutorialCondition
{
  private long _m_lRaceId;

  public long raceId
  {
    get
    {
      return this._m_lRaceId;
    }
  }

  public override EWCGTutorialConditionType conditionType
  {
    get
    {
      return EWCGTutorialConditionType.C_SELECT_RACE;
    }
  }

  public static WCGTutorialConditionFirstTimesSelectRace readCond(string _str)
  {
    if (string.IsNullOrEmpty(_str))
    {
      Debug.LogError((object) ("条件配置错误 - C_SELECT_RACE example: enum:raceId Error Str: " + _str));
      return (WCGTutorialConditionFirstTimesSelectRace) null;
    }
    WCGTutorialConditionFirstTimesSelectRace selectRace = new WCGTutorialConditionFirstTimesSelectRace();
    try
    {
      selectRace._m_lRaceId = long.Parse(_str);
      return selectRace;
    }
    catch (Exception ex)
    {
      Debug.LogError((object) ("条件配置错误 - C_SELECT_RACE example: enum:raceId Error Str: " + _str));
    }
    return (WCGTutorialConditionFirstTimesSelectRace) null;
  }
}
