/*
 * Reads one completed-tutorial id from the config string into a TUTORIAL_DONE_TUTORIAL_ID
 * condition. On null, empty or unparsable input it logs the raw string and returns null.
 */
using System;
using UnityEngine;

public class WCGTutorialConditionDoneTutorialID : _AWCGBasicTutorialCondition
{
  private long _m_lDoneTutorialId;

  public long doneTutorialID
  {
    get
    {
      return this._m_lDoneTutorialId;
    }
  }

  public override EWCGTutorialConditionType conditionType
  {
    get
    {
      return EWCGTutorialConditionType.TUTORIAL_DONE_TUTORIAL_ID;
    }
  }

  public static WCGTutorialConditionDoneTutorialID readCond(string _str)
  {
    if (string.IsNullOrEmpty(_str))
    {
      Debug.LogError((object) ("条件配置错误 - DONE_TUTORIAL_ID example: enum:tutorialId Error Str: " + _str));
      return (WCGTutorialConditionDoneTutorialID) null;
    }
    WCGTutorialConditionDoneTutorialID conditionDoneTutorialId = new WCGTutorialConditionDoneTutorialID();
    try
    {
      // The id is parsed as an int and then widened to long, so only ids in the int range are
      // accepted even though the field and getter are long. "3000000000" throws and is caught.
      conditionDoneTutorialId._m_lDoneTutorialId = (long) int.Parse(_str);
      return conditionDoneTutorialId;
    }
    catch (Exception ex)
    {
      Debug.LogError((object) ("条件配置错误 - DONE_TUTORIAL_ID example: enum:tutorialId Error Str: " + _str));
    }
    return (WCGTutorialConditionDoneTutorialID) null;
  }
}
