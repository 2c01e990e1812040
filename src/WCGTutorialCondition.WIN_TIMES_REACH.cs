/*
 * Parses a win-count range for a WIN_TIMES_REACH condition from the first two colon-separated
 * fields of the config string.
 */
using System;
using UnityEngine;

public class WCGTutorialConditionPlayerWinTimes : _AWCGBasicTutorialCondition
{
  private WCGIntRange _m_iRangeWinTimes;

  public WCGIntRange RangeWinTimes
  {
    get
    {
      return this._m_iRangeWinTimes;
    }
  }

  public override EWCGTutorialConditionType conditionType
  {
    get
    {
      return EWCGTutorialConditionType.WIN_TIMES_REACH;
    }
  }

  public static WCGTutorialConditionPlayerWinTimes readCond(string _str)
  {
    WCGTutorialConditionPlayerWinTimes conditionPlayerWinTimes = new WCGTutorialConditionPlayerWinTimes();
    string[] strArray = _str.Split(':');
    // Two fields are the minimum. For "3:10" the range is built from "3" and "10", and extra
    // fields are ignored. An exception while building the range is caught and logged, and the
    // method returns null.
    if (strArray.Length < 2)
    {
      Debug.LogError((object) ("条件配置错误 - WIN_TIMES_REACH example: enum:min:max Error Str: " + _str));
      return (WCGTutorialConditionPlayerWinTimes) null;
    }
    try
    {
      conditionPlayerWinTimes._m_iRangeWinTimes = new WCGIntRange(strArray[0], strArray[1]);
      return conditionPlayerWinTimes;
    }
    catch (Exception ex)
    {
      Debug.LogError((object) ("条件配置错误 - WIN_TIMES_REACH   example: enum:min:max Error Str: " + _str));
    }
    return (WCGTutorialConditionPlayerWinTimes) null;
  }
}
