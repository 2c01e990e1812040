/*
 * Builds a client-language condition whose value is a bit mask. Each colon-separated language name
 * sets the bit at its EWCGLanguage value. One bad name anywhere makes readCond log and return
 * null, discarding the bits already set.
 */
using System;
using UnityEngine;

public class WCGTutorialConditionClientLanguage : _AWCGBasicTutorialCondition
{
  private int _m_lCLanguage;

  public int CLanguage
  {
    get
    {
      return this._m_lCLanguage;
    }
  }

  public override EWCGTutorialConditionType conditionType
  {
    get
    {
      return EWCGTutorialConditionType.C_LANG;
    }
  }

  public static WCGTutorialConditionClientLanguage readCond(string _str)
  {
    if (string.IsNullOrEmpty(_str))
    {
      Debug.LogError((object) ("条件配置错误 - C_LANG example: enum:enum Error Str: " + _str));
      return (WCGTutorialConditionClientLanguage) null;
    }
    WCGTutorialConditionClientLanguage conditionClientLanguage = new WCGTutorialConditionClientLanguage();
    string[] strArray = _str.Split(':');
    try
    {
      conditionClientLanguage._m_lCLanguage = 0;
      for (int index = 0; index < strArray.Length; ++index)
      {
        EWCGLanguage ewcgLanguage = (EWCGLanguage) System.Enum.Parse(typeof (EWCGLanguage), strArray[index], true);
        // Bits are combined with OR, so repeating a name changes nothing. For names whose values
        // are 0 and 3, the mask becomes 1 | 8 = 9.
        conditionClientLanguage._m_lCLanguage |= 1 << (int) ewcgLanguage;
      }
      return conditionClientLanguage;
    }
    catch (Exception ex)
    {
      Debug.LogError((object) ("条件配置错误 - C_LANG example: enum:enum Error Str: " + _str));
    }
    return (WCGTutorialConditionClientLanguage) null;
  }
}
