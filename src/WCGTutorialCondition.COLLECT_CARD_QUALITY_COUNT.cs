/*
 * Parses a colon-separated config string into a card-collection condition. The condition holds a
 * quality bit value, a level range and a count range, plus an optional race id and actor type. The
 * fields are private with getters only, so the object does not change after readCond fills it.
 * Fewer than five fields, or any parse failure, logs the raw string and returns null.
 */
using System;
using UnityEngine;

public class WCGTutorialConditionCollectCardCount : _AWCGBasicTutorialCondition
{
  private int _m_iQuality;
  private WCGIntRange _m_iRangeLevel;
  private WCGIntRange _m_iRangeValue;
  private long _m_lRaceId;
  private int _m_iActorType;

  public int quality
  {
    get
    {
      return this._m_iQuality;
    }
  }

  public WCGIntRange Rangelevel
  {
    get
    {
      return this._m_iRangeLevel;
    }
  }

  public WCGIntRange RangeValue
  {
    get
    {
      return this._m_iRangeValue;
    }
  }

  public long raceId
  {
    get
    {
      return this._m_lRaceId;
    }
  }

  public int actorType
  {
    get
    {
      return this._m_iActorType;
    }
  }

  public override EWCGTutorialConditionType conditionType
  {
    get
    {
      return EWCGTutorialConditionType.COLLECT_CARD_COUNT;
    }
  }

  public static WCGTutorialConditionCollectCardCount readCond(string _str)
  {
    WCGTutorialConditionCollectCardCount conditionCollectCardCount = new WCGTutorialConditionCollectCardCount();
    string[] strArray = _str.Split(':');
    // The first five fields are required. The sixth and seventh are optional and default to 0.
    if (strArray.Length < 5)
    {
      Debug.LogError((object) ("条件配置错误 - COLLECT_CARD_QUALITY_COUNT example: enum:EWCGQuality$EWCGQuality:minLvl:maxLvl:minCount:maxCount:raceId:actorType Error Str: " + _str));
      return (WCGTutorialConditionCollectCardCount) null;
    }
    try
    {
      conditionCollectCardCount._m_iQuality = WCGResCommon.readQualityBitValue(strArray[0]);
      // For "q:1:10:2:5", the level range is built from "1" and "10" and the count range from "2"
      // and "5". raceId and actorType stay 0.
      conditionCollectCardCount._m_iRangeLevel = new WCGIntRange(strArray[1], strArray[2]);
      conditionCollectCardCount._m_iRangeValue = new WCGIntRange(strArray[3], strArray[4]);
      // The race id is parsed as an int and then widened to long. A value outside the int range
      // throws, so the whole condition becomes null.
      if (strArray.Length > 5)
        conditionCollectCardCount._m_lRaceId = (long) int.Parse(strArray[5]);
      else
        conditionCollectCardCount._m_lRaceId = 0L;
      if (strArray.Length > 6)
        conditionCollectCardCount._m_iActorType = WCGResCommon.readActorTypeValue(strArray[6]);
      else
        conditionCollectCardCount._m_iActorType = 0;
      return conditionCollectCardCount;
    }
    catch (Exception ex)
    {
      Debug.LogError((object) ("条件配置错误 - COLLECT_CARD_QUALITY_COUNT   example: enum:EWCGQuality$EWCGQuality:minLvl:maxLvl:minCount:maxCount:raceId:actorType Error Str: " + _str));
    }
    return (WCGTutorialConditionCollectCardCount) null;
  }
}
