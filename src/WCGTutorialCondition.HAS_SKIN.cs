/*
 * Collects a colon-separated list of skin ids into a HAS_SKIN condition. The list is created with
 * the object and never reassigned, so SkinIDList is not null on any instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WCGTutorialConditionHasSkin : _AWCGBasicTutorialCondition
{
  private List<long> _m_lSkinIdList = new List<long>();

  public List<long> SkinIDList
  {
    get
    {
      return this._m_lSkinIdList;
    }
  }

  public override EWCGTutorialConditionType conditionType
  {
    get
    {
      return EWCGTutorialConditionType.HAS_SKIN;
    }
  }

  public static WCGTutorialConditionHasSkin readCond(string _str)
  {
    if (string.IsNullOrEmpty(_str))
    {
      Debug.LogError((object) ("条件配置错误 - HAS_SKIN example: enum:skinID:skinID Error Str: " + _str));
      return (WCGTutorialConditionHasSkin) null;
    }
    WCGTutorialConditionHasSkin conditionHasSkin = new WCGTutorialConditionHasSkin();
    string[] strArray = _str.Split(':');
    try
    {
      for (int index = 0; index < strArray.Length; ++index)
        conditionHasSkin._m_lSkinIdList.Add(long.Parse(strArray[index]));
      return conditionHasSkin;
    }
    catch (Exception ex)
    {
      Debug.LogError((object) ("条件配置错误 - HAS_SKIN example: enum:skinID:skinID Error Str: " + _str));
    }
    return (WCGTutorialConditionHasSkin) null;
  }
}
