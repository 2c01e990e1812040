/*
 * Parses a colon-separated list of activity ids into a condition that reports
 * ACTIVITY_DONE_ID_LIST. The field has no initializer and is assigned only in readCond, so an
 * instance created any other way has a null list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WCGTutorialConditionDoneActivityIDList : _AWCGBasicTutorialCondition
{
  private List<long> _m_lDoneActivityIdList;

  public List<long> doneActivityIdList
  {
    get
    {
      return this._m_lDoneActivityIdList;
    }
  }

  public override EWCGTutorialConditionType conditionType
  {
    get
    {
      return EWCGTutorialConditionType.ACTIVITY_DONE_ID_LIST;
    }
  }

  public static WCGTutorialConditionDoneActivityIDList readCond(string _str)
  {
    if (string.IsNullOrEmpty(_str))
    {
      Debug.LogError((object) ("条件配置错误 - ACTIVITY_DONE_ID_LIST example: enum:activityId:activityId... Error Str: " + _str));
      return (WCGTutorialConditionDoneActivityIDList) null;
    }
    WCGTutorialConditionDoneActivityIDList conditionDoneActivityIdList = new WCGTutorialConditionDoneActivityIDList();
    conditionDoneActivityIdList._m_lDoneActivityIdList = new List<long>();
    try
    {
      string[] strArray = _str.Split(':');
      for (int index = 0; index < strArray.Length; ++index)
        conditionDoneActivityIdList._m_lDoneActivityIdList.Add(long.Parse(strArray[index]));
      return conditionDoneActivityIdList;
    }
    catch (Exception ex)
    {
      Debug.LogError((object) ("条件配置错误 - ACTIVITY_DONE_ID_LIST example: enum:activityId:activityId... Error Str: " + _str));
    }
    return (WCGTutorialConditionDoneActivityIDList) null;
  }
}
