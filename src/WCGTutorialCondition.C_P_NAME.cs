/*
 * Stores the config string itself as a package name under C_P_NAME, with no splitting or parsing.
 */
using System;
using UnityEngine;

public class WCGTutorialConditionPackName : _AWCGBasicTutorialCondition
{
  private string _m_sPackName;

  public string packName
  {
    get
    {
      return this._m_sPackName;
    }
  }

  public override EWCGTutorialConditionType conditionType
  {
    get
    {
      return EWCGTutorialConditionType.C_P_NAME;
    }
  }

  public static WCGTutorialConditionPackName readCond(string _str)
  {
    // Null or empty is the only input rejected. Any other text, including text with colons or
    // spaces, is stored exactly as given and returned in a new condition.
    if (string.IsNullOrEmpty(_str))
    {
      Debug.LogError((object) ("条件配置错误 - C_P_NAME example: enum:packName Error Str: " + _str));
      return (WCGTutorialConditionPackName) null;
    }
    WCGTutorialConditionPackName conditionPackName = new WCGTutorialConditionPackName();
    try
    {
      conditionPackName._m_sPackName = _str;
      return conditionPackName;
    }
    catch (Exception ex)
    {
      Debug.LogError((object) ("条件配置错误 - C_P_NAME example: enum:packName Error Str: " + _str));
    }
    return (WCGTutorialConditionPackName) null;
  }
}
