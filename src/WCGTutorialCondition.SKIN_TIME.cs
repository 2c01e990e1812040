/*
 * Parses a skin id and a min/max pair into a SKIN_TIME condition. The pair is held as a
 * WCGFloatRange, so the bounds may be non-integer.
 */
using System;
using UnityEngine;

public class WCGTutorialConditionSkinTime : _AWCGBasicTutorialCondition
{
  private WCGFloatRange _m_iRangeSkinTimes;
  private long _m_lSkinID;

  public long SkinID
  {
    get
    {
      return this._m_lSkinID;
    }
  }

  public WCGFloatRange RangeSkinTimes
  {
    get
    {
      return this._m_iRangeSkinTimes;
    }
  }

  public override EWCGTutorialConditionType conditionType
  {
    get
    {
      return EWCGTutorialConditionType.SKIN_TIME;
    }
  }

  public static WCGTutorialConditionSkinTime readCond(string _str)
  {
    WCGTutorialConditionSkinTime conditionSkinTime = new WCGTutorialConditionSkinTime();
    string[] strArray = _str.Split(':');
    if (strArray.Length < 3)
    {
      Debug.LogError((object) ("条件配置错误 - Skin_TIME example: skinID:min:max Error Str: " + _str));
      return (WCGTutorialConditionSkinTime) null;
    }
    try
    {
      // Fields are skinID:min:max by position, and the id must be a long. A failure in either step
      // is caught, logged and gives null, so callers never get an object with only the id set.
      conditionSkinTime._m_lSkinID = long.Parse(strArray[0]);
      conditionSkinTime._m_iRangeSkinTimes = new WCGFloatRange(strArray[1], strArray[2]);
      return conditionSkinTime;
    }
    catch (Exception ex)
    {
      Debug.LogError((object) ("条件配置错误 - Skin_TIME   example: skinID:min:max Error Str: " + _str));
    }
    return (WCGTutorialConditionSkinTime) null;
  }
}
