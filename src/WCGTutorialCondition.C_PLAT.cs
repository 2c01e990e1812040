/*
 * Parses a colon-separated list of EWCGClientPlat names into a platform list, and isPlatEnable
 * checks a platform against it. The list starts empty and readCond only appends to it. Duplicates
 * in the string are kept, which does not affect the Contains check.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WCGTutorialConditionClientPlat : _AWCGBasicTutorialCondition
{
  private List<EWCGClientPlat> _m_lPlatList = new List<EWCGClientPlat>();

  public List<EWCGClientPlat> platList
  {
    get
    {
      return this._m_lPlatList;
    }
  }

  public override EWCGTutorialConditionType conditionType
  {
    get
    {
      return EWCGTutorialConditionType.C_PLAT;
    }
  }

  /// <summary>
  /// Returns false when the list is null. Otherwise a platform counts as enabled only if it
  /// appeared in the parsed string.
  /// </summary>
  public bool isPlatEnable(EWCGClientPlat _plat)
  {
    if (this._m_lPlatList == null)
      return false;
    else
      return this._m_lPlatList.Contains(_plat);
  }

  public static WCGTutorialConditionClientPlat readCond(string _str)
  {
    if (string.IsNullOrEmpty(_str))
    {
      Debug.LogError((object) ("条件配置错误 - C_PLAT example: enum:plat:plat Error Str: " + _str));
      return (WCGTutorialConditionClientPlat) null;
    }
    WCGTutorialConditionClientPlat conditionClientPlat = new WCGTutorialConditionClientPlat();
    string[] strArray = _str.Split(':');
    try
    {
      for (int index = 0; index < strArray.Length; ++index)
      {
        // Names match without regard to case. The first unknown name ends the loop in the catch.
        EWCGClientPlat ewcgClientPlat = (EWCGClientPlat) System.Enum.Parse(typeof (EWCGClientPlat), strArray[index], true);
        conditionClientPlat._m_lPlatList.Add(ewcgClientPlat);
      }
      return conditionClientPlat;
    }
    catch (Exception ex)
    {
      Debug.LogError((object) ("条件配置错误 - C_PLAT example: enum:plat:plat Error Str: " + _str));
    }
    return (WCGTutorialConditionClientPlat) null;
  }
}
